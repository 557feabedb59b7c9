/*
 * Checks the log client end to end and the text format of its messages. The first test points the
 * registry log-directory value at a fresh temp folder, activates the client, writes several
 * entries, frees the client, and reads back the one .txt file it produced. The second class checks
 * how ToGarmeRa and ToGarmeRaString turn messages and single values into semicolon-separated
 * fields.
 */
using System;
using System.IO;
using System.Linq;
using BugSlayerClientNET;
using Microsoft.Win32;
using Xunit;

namespace eltavio.Tests
{
    public class LogClientTests
    {
        [Fact]
        public void ActivatedClientWritesMessagesAndTextToTheRegistryLogDirectory()
        {
            // A GUID in the folder name keeps each run's output apart.
            string dir = Path.Combine(Path.GetTempPath(), "bslog-" + Guid.NewGuid().ToString("N"));
            string keyPath = "Software\\" + ProductPathInfo.ProductPathInfo.CompanyName + "\\BugSlayer";
            // The client takes its log directory from this per-user value; the whole key tree is
            // deleted in finally.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
                key.SetValue("BugSlayer\\Log Directory", dir);
            try
            {
                BSClientNET.ActivateGarmeRa();
                BSClientNET.WriteGarmeRa("P1", new CreatePortfolio(7, "Alpha"));
                BSClientNET.WriteGarmeRa("P6", new PortfolioUIAction(8, CSGeneratorEnums.EUIElementType.eUIMenu, ""));
                BSClientNET.WriteGarmeRaMsg("P0", "plain text");
                // This entry is written with tag CC and fields 7;9.
                BSClientNET.WriteGarmeRaCommandGenerateCommand(7, 9);
                BSClientNET.Free();
                // A write after Free must not reach the file.
                BSClientNET.WriteGarmeRaMsg("P0", "after free");

                // Single asserts that exactly one log file was created; each entry appears in a
                // line as " tag fields #".
                string[] lines = File.ReadAllLines(Directory.GetFiles(dir, "*.txt").Single());
                Assert.Contains(lines, l => l.Contains(" P1 7;Alpha #"));
                Assert.Contains(lines, l => l.Contains(" P6 8;0; #"));
                Assert.Contains(lines, l => l.Contains(" P0 plain text #"));
                Assert.Contains(lines, l => l.Contains(" CC 7;9 #"));
                Assert.DoesNotContain(lines, l => l.Contains("after free"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
            }
        }
    }
}

namespace eltavio.Tests
{
    public class GarmeRaFormatTests
    {
        [Fact]
        public void EmptyOrNullStringFieldKeepsItsSlot()
        {
            // Empty and null strings both leave an empty field between separators, so the
            // positions of later fields stay fixed.
            Assert.Equal("3;;5", GarmeRaObject.ToGarmeRa(new CantOpenRegKey(3, "", 5)));
            Assert.Equal("3;;5", GarmeRaObject.ToGarmeRa(new CantOpenRegKey(3, null, 5)));
        }

        [Fact]
        public void FieldValuesUseInvariantNumbersEnumNumbersAndFlags()
        {
            Assert.Equal("", GarmeRaObject.ToGarmeRaString(null));
            Assert.Equal("2", GarmeRaObject.ToGarmeRaString(CSGeneratorEnums.BarPosition.bpClose));
            Assert.Equal("1", GarmeRaObject.ToGarmeRaString(true));
            Assert.Equal("0", GarmeRaObject.ToGarmeRaString(false));
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under German culture, 1.5 is still written with a dot.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { Assert.Equal("1.5", GarmeRaObject.ToGarmeRaString(1.5)); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            // Arrays are written in brackets with comma-separated items.
            Assert.Equal("[1,2]", GarmeRaObject.ToGarmeRaString(new[] { 1, 2 }));
        }

        [Fact]
        public void NestedMessageIsWrittenInParenthesesInItsSlot()
        {
            var order = new ATInternalOrder(11, 12, 13, 14);
            // The nested order's fields go in parentheses in the third slot, and 3.25 keeps its
            // dot.
            Assert.Equal("1;2;(11;12;13;14);3.25;4", GarmeRaObject.ToGarmeRa(new ATFilledOrder(1, 2, order, 3.25, 4)));
        }
    }
}
