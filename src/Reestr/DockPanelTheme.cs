using WeifenLuo.WinFormsUI.Docking;

namespace Reestr
{
    /// <summary>
    /// The theme of MainForm.dockPanel. DockPanel Suite 3.1.1 shows no content while the panel keeps
    /// its built-in default theme, so this theme takes over the default theme's thirteen factories.
    /// </summary>
    public class DockPanelTheme : ThemeBase
    {
        public DockPanelTheme(DockPanel panel)
        {
            DockPanelExtender defaults = panel.Theme.Extender;
            Extender.DockPaneFactory = defaults.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = defaults.DockPaneSplitterControlFactory;
            Extender.WindowSplitterControlFactory = defaults.WindowSplitterControlFactory;
            Extender.FloatWindowFactory = defaults.FloatWindowFactory;
            Extender.DockWindowFactory = defaults.DockWindowFactory;
            Extender.DockPaneCaptionFactory = defaults.DockPaneCaptionFactory;
            Extender.DockPaneStripFactory = defaults.DockPaneStripFactory;
            Extender.AutoHideStripFactory = new AutoHideStripHiddenFactory(defaults.AutoHideStripFactory);
            Extender.AutoHideWindowFactory = defaults.AutoHideWindowFactory;
            Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;
            Extender.DockOutlineFactory = defaults.DockOutlineFactory;
            Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
        }

        /// <summary>
        /// The auto-hide strip covers the whole panel and shows only its edges through its Region,
        /// which does not clip a child window under Mono, so the strip hid the docked windows
        /// (navigator, folders and albums). No window here auto-hides: the strip stays hidden.
        /// </summary>
        private class AutoHideStripHiddenFactory : DockPanelExtender.IAutoHideStripFactory
        {
            private readonly DockPanelExtender.IAutoHideStripFactory defaults;

            public AutoHideStripHiddenFactory(DockPanelExtender.IAutoHideStripFactory defaults)
            {
                this.defaults = defaults;
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                AutoHideStripBase strip = defaults.CreateAutoHideStrip(panel);
                strip.Visible = false;
                return strip;
            }
        }
    }
}
