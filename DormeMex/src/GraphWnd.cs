/*
 * Creates a docked tab that hosts its own nested DockPanel, filling the client area, so that other
 * panels can be docked inside this window. The constructor runs InitializeComponent, which creates
 * the components container released in Dispose. It then configures the panel between SuspendLayout
 * and ResumeLayout, adds it to Controls, and sets the title and icon.
 */
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;
using DormeMex.Properties;
using DormeMex.windows;

namespace DormeMex
{
    public class GraphWnd : DockContentSpec
    {
        public DockPanel DockPanelExt;

        private System.ComponentModel.IContainer components;

        public GraphWnd(MainForm _mainForm)
        {
            DockPanelExt = new DockPanel();
            DockPanelExt.Theme = new PlainTheme();

            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;

            InitializeComponent();

            // Layout stays suspended while the panel and the form's scaling are set, so the form
            // lays out once at ResumeLayout and PerformLayout rather than after each property
            // change.
            SuspendLayout();

            DockPanelExt.ActiveAutoHideContent = null;
            // With Dock set to Fill, the location and size set below are only starting values, and
            // layout replaces them with the client area.
            DockPanelExt.Dock = System.Windows.Forms.DockStyle.Fill;
            // A value below 1 is read by DockPanel as a fraction, so content docked on the right
            // gets three quarters of the panel's width.
            DockPanelExt.DockRightPortion = 0.75D;
            DockPanelExt.DocumentStyle = DocumentStyle.DockingWindow;
            DockPanelExt.Location = new System.Drawing.Point(12, 24);
            DockPanelExt.Name = "DockPanel";
            DockPanelExt.Size = new System.Drawing.Size(272, 238);
            DockPanelExt.TabIndex = 1;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 262);
            Controls.Add(DockPanelExt);
            Name = "GraphWnd";
            TabText = Text = Resources.GraphWnd_GraphWnd_Forward_Performance_Graph;

            ResumeLayout(false);
            PerformLayout();

            Icon = System.Drawing.Icon.FromHandle(ResourceImagesManager.Tab_ForwardPerformanceGraph.GetHicon());
        }

        protected override void Dispose(bool disposing)
        {
            // DockPanelExt is in Controls, so the base disposal reaches it. Only the designer
            // container needs releasing here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "GraphWnd";
        }
    }
}
