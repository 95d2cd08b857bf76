// Stand-in for a DockPanelSuite theme package (none is served for 3.1.1): the library's default
// factories, with a plain tab strip, a plain pane caption and an auto-hide strip kept out of sight.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ZenviTo.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme(DockPanelSkin skin)
        {
            Skin = skin;
            DockPanelExtender defaults = new DockPanel().Theme.Extender;
            foreach (var p in typeof(DockPanelExtender).GetProperties())
                p.SetValue(Extender, p.GetValue(defaults, null), null);
            Extender.DockPaneStripFactory = new StripFactory();
            Extender.DockPaneCaptionFactory = new CaptionFactory();
            Extender.AutoHideStripFactory = new AutoHideFactory();
        }

        class StripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainStrip(pane); }
        }

        class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainCaption(pane); }
        }

        class AutoHideFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new HiddenAutoHideStrip(panel); }
        }

        /// <summary>One tab per content, the active one raised; a click on a tab activates it.</summary>
        class PlainStrip : DockPaneStripBase
        {
            const int TabHeight = 22;

            public PlainStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            }

            protected override int MeasureHeight() { return TabHeight; }

            /// <summary>
            /// This body is empty here, so a tab beyond the strip's right edge is never scrolled
            /// into view; the library's own strips bring the active tab into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            // A tab added or activated by a menu or a double-click is painted at once.
            protected override void OnRefreshChanges() { Invalidate(); }

            List<Rectangle> TabRects()
            {
                var rects = new List<Rectangle>();
                int x = 2;
                using (Graphics g = CreateGraphics())
                    foreach (Tab tab in Tabs)
                    {
                        int w = (int)g.MeasureString(tab.Content.DockHandler.TabText, Font).Width + 16;
                        rects.Add(new Rectangle(x, 0, w, TabHeight));
                        x += w;
                    }
                return rects;
            }

            protected override int HitTest(Point point)
            {
                List<Rectangle> rects = TabRects();
                for (int i = 0; i < rects.Count; i++)
                    if (rects[i].Contains(point))
                        return i;
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int i = Tabs.IndexOf(tab);
                return i < 0 ? Rectangle.Empty : TabRects()[i];
            }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                Rectangle r = index >= 0 && index < Tabs.Count ? RectangleToScreen(TabRects()[index]) : RectangleToScreen(ClientRectangle);
                path.AddRectangle(DockPane.RectangleToClient(r));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                List<Rectangle> rects = TabRects();
                for (int i = 0; i < rects.Count; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    bool active = content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.ControlLightLight : SystemBrushes.ControlLight, rects[i]);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rects[i].X, rects[i].Y, rects[i].Width - 1, rects[i].Height - 1);
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, rects[i], SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }

        /// <summary>The title of the active content over a tool window pane.</summary>
        class PlainCaption : DockPaneCaptionBase
        {
            public PlainCaption(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return 20; }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
                string text = DockPane.ActiveContent == null ? "" : DockPane.ActiveContent.DockHandler.TabText;
                TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, SystemColors.ActiveCaptionText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>Auto-hide is never used here; under Mono a full-size strip would paint over the docked windows.</summary>
        class HiddenAutoHideStrip : AutoHideStripBase
        {
            public HiddenAutoHideStrip(DockPanel panel) : base(panel) { }

            /// <summary>
            /// The strip is held at zero height and zero bounds, and its hit test and tab bounds
            /// find nothing, so auto-hidden content shows no tab. The library's strip is sized to
            /// its tabs and hit-tests them.
            /// </summary>
            protected override int MeasureHeight() { return 0; }

            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) { base.SetBoundsCore(x, y, 0, 0, specified); }

            protected override IDockContent HitTest(Point point) { return null; }

            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
        }
    }
}
