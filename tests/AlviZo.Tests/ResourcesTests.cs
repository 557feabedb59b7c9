/*
 * Checks that the generated resources format the bars-back range message with its two bounds and
 * hold a correctly sized bitmap for each display scaling, and that a new workspace on a main form
 * builds its data range and grid windows with their titles.
 */
using System.Drawing;
using BugSlayerClientNET;
using DormeMex;
using DormeMex.Properties;
using Xunit;

namespace AlviZo.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void ResourcesGiveFormatTextsAndAnIconForEveryScaling()
        {
            Assert.Equal("The value must be between 1 and 500", string.Format(Resources.dataRange_barsBack_Value_Between, 1, 500));
            // Each entry is a scaling percent, and the expected side is the base size times pct /
            // 100 in integer division. For example, 16 at 125 gives 20, and 24 at 175 gives 42.
            foreach (var pct in new[] { 100, 125, 150, 175, 200, 225, 250, 300, 350 })
            {
                // The resource name is the base name followed by the percent, such as "New150"; a
                // missing entry comes back null and fails on .Size.
                Assert.Equal(new Size(16 * pct / 100, 16 * pct / 100), ((Bitmap)Resources.ResourceManager.GetObject("New" + pct)).Size);
                Assert.Equal(new Size(24 * pct / 100, 24 * pct / 100), ((Bitmap)Resources.ResourceManager.GetObject("PerfomanceReport_24_" + pct)).Size);
            }
        }

        [Fact]
        public void NewWorkspaceBuildsTheDataRangeAndGridWindows()
        {
            using (var form = new MainForm())
            {
                // A fresh command id and the New creation type build the workspace without showing
                // the form.
                form.CreateWorkspaceImpl(IDSGeneratorNet.nextCmdID(), WspCreateType.New, null);
                Assert.Equal("Data Range", form.DataRangeWindow.Text);
                Assert.Equal("Instrument List", form.GridWindow.Text);
            }
        }
    }
}
