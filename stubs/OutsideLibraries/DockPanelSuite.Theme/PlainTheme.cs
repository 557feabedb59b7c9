// Stand-in for a DockPanelSuite theme package (none is served): the factories DockPanelSuite 3.1.1 asks a
// theme for, drawing plain captions and tabs, so docked windows show, hide and come back from a saved layout.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.DockPaneStripFactory = new Factory();
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
        }

        private class Factory : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockWindowFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            /// <summary>
            /// The theme argument is ignored here, and the indicator is an empty control with no
            /// drawn image. It only reports its own docking side when a point falls inside it. The
            /// stock themes draw themed indicator images.
            /// </summary>
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator { Dock = style }; }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
        }

        private class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.FillRectangle(DockPane.IsActivated ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(3, 3, Width - 6, Height - 6), SystemColors.ActiveCaptionText, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane) { }

            private int TabWidth { get { return Tabs.Count == 0 ? 0 : Math.Max(1, Math.Min(150, Width / Tabs.Count)); } }

            protected override int MeasureHeight() { return Font.Height + 8; }

            /// <summary>
            /// This stub does nothing when asked to bring a tab into view. Tabs never scroll: they
            /// share the strip width at up to 150 pixels each. DockPanelSuite's stock document
            /// strips instead scroll an off-screen tab into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (GetTabBounds(Tabs[i]).Contains(point))
                    {
                        return i;
                    }
                }
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab) { return new Rectangle(Tabs.IndexOf(tab) * TabWidth, 0, TabWidth, Height); }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                var r = RectangleToScreen(GetTabBounds(Tabs[index]));
                path.AddRectangle(DockPane.RectangleToClient(r));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                foreach (Tab tab in Tabs)
                {
                    var r = GetTabBounds(tab);
                    if (tab.Content == DockPane.ActiveContent)
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Window, r);
                    }
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, r, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel) { }

            protected override int MeasureHeight() { return Font.Height + 8; }

            private Rectangle[] Bounds(DockState state)
            {
                var tabs = new System.Collections.Generic.List<Rectangle>();
                Rectangle area = GetTabStripRectangle(state);
                int offset = 0;
                foreach (Pane pane in GetPanes(state))
                {
                    foreach (Tab tab in pane.AutoHideTabs)
                    {
                        bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                        tabs.Add(vertical ? new Rectangle(area.X, area.Y + offset, area.Width, 100) : new Rectangle(area.X + offset, area.Y, 100, area.Height));
                        offset += 100;
                    }
                }
                return tabs.ToArray();
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                var state = tab.Content.DockHandler.DockState;
                int i = 0;
                foreach (Pane pane in GetPanes(state))
                {
                    foreach (Tab t in pane.AutoHideTabs)
                    {
                        if (t.Content == tab.Content)
                        {
                            return Bounds(state)[i];
                        }
                        i++;
                    }
                }
                return Rectangle.Empty;
            }

            protected override IDockContent HitTest(Point point)
            {
                foreach (var state in new[] { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide })
                {
                    var bounds = Bounds(state);
                    int i = 0;
                    foreach (Pane pane in GetPanes(state))
                    {
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            if (bounds[i++].Contains(point))
                            {
                                return tab.Content;
                            }
                        }
                    }
                }
                return null;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                foreach (var state in new[] { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide })
                {
                    foreach (Pane pane in GetPanes(state))
                    {
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            var r = GetTabBounds(tab);
                            e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                            TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, r, SystemColors.ControlText, TextFormatFlags.EndEllipsis);
                        }
                    }
                }
            }
        }

        private class Outline : DockOutlineBase
        {
            /// <summary>
            /// This stub does nothing when the drag outline is shown or closed, so no outline
            /// appears while a window is dragged. DockPanelSuite's stock themes draw a translucent
            /// outline where the window would dock.
            /// </summary>
            protected override void OnShow() { }

            protected override void OnClose() { }
        }

        private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public DockStyle Status { get; set; }

            public GraphicsPath DisplayingGraphicsPath { get { var p = new GraphicsPath(); p.AddRectangle(ClientRectangle); return p; } }

            public DockStyle HitTest(Point pt) { return Visible && ClientRectangle.Contains(PointToClient(pt)) ? Dock : DockStyle.None; }
        }
    }
}
