/*
 * Hosts a PropertyGrid that edits the three performance lines through a LinesView wrapper, each
 * line shown as an expandable entry. Setting Lines replaces the grid's object, and every value
 * changed in the grid is reported to the main form through OnLinesChanged with the
 * PerformanceLines currently held.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PortfolioCommon.dialogs.controls;

namespace DormeMex.windows
{
    /// <summary>
    /// How each line of the performance graph is drawn (shown, color, width, style); an edit goes
    /// to the graph through the main form.
    /// </summary>
    public class RTGraphPropertiesWindow : DockContentSpec
    {
        readonly MainForm mainForm;
        /// <summary>
        /// NoSort keeps the declared order Equity, Net Profit, Open P/L; toolbar and help pane are
        /// hidden.
        /// </summary>
        readonly PropertyGrid grid = new PropertyGrid { Name = "grid", Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false, PropertySort = PropertySort.NoSort };
        PerformanceLines lines;

        public RTGraphPropertiesWindow(MainForm _mainForm)
        {
            mainForm = _mainForm;
            SuspendLayout();
            Font = Program.GlobalFont;
            Controls.Add(grid);
            // Index 0 puts the grid at the top of the z-order, which WinForms docks last, so its
            // Fill takes whatever space any other docked control leaves.
            Controls.SetChildIndex(grid, 0);
            Name = "RTGraphPropertiesWindow";
            TabText = Text = Properties.Resources.RTGraphPropertiesWindow_InitializeComponent_Graph_Properties;
            ResumeLayout(false);

            // The handler reads the lines field when it fires, so it always reports the object set
            // most recently through Lines.
            grid.PropertyValueChanged += (s, e) => mainForm.OnLinesChanged(lines);
            InitGlobalHotKeys(mainForm);
            Icon = Icon.FromHandle(Properties.ResourceImagesManager.Tab_FPG_GraphProperties.GetHicon());
        }

        public PerformanceLines Lines
        {
            get { return lines; }
            set
            {
                lines = value;
                // A null value empties the grid instead of wrapping null.
                grid.SelectedObject = value == null ? null : new LinesView(value);
            }
        }

        /// <summary>Shows the saved styles; null leaves the defaults to the main form.</summary>
        public void SetLineStyles(PerformanceLines value)
        {
            Lines = value;
        }

        public void ExpandAllItems()
        {
            // Opens every line's sub-properties at once.
            grid.ExpandAllGridItems();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                MainForm.ResetObject(ref hotkeysMenuUpdatable);
            base.Dispose(disposing);
        }

        /// <summary>The three lines as the property grid lists them.</summary>
        class LinesView
        {
            readonly PerformanceLines lines;

            public LinesView(PerformanceLines lines)
            {
                this.lines = lines;
            }

            /// <summary>
            /// ExpandableObjectConverter lets the grid open each LineProperties into its own
            /// editable fields; a whole replaced value goes through the setter into the Lines
            /// collection.
            /// </summary>
            [TypeConverter(typeof(ExpandableObjectConverter)), DisplayName("Equity")]
            public LineProperties Equity
            {
                get { return lines[PerformanceLines.PerformanceValue.Equity]; }
                set { lines.Lines[PerformanceLines.PerformanceValue.Equity] = value; }
            }

            [TypeConverter(typeof(ExpandableObjectConverter)), DisplayName("Net Profit")]
            public LineProperties NetProfit
            {
                get { return lines[PerformanceLines.PerformanceValue.NetProfit]; }
                set { lines.Lines[PerformanceLines.PerformanceValue.NetProfit] = value; }
            }

            [TypeConverter(typeof(ExpandableObjectConverter)), DisplayName("Open P/L")]
            public LineProperties OpenPL
            {
                get { return lines[PerformanceLines.PerformanceValue.OpenPL]; }
                set { lines.Lines[PerformanceLines.PerformanceValue.OpenPL] = value; }
            }
        }
    }
}
