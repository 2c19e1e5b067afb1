using System;
using System.Windows.Forms;
using DevExpress.ExpressApp.Win;

namespace DevExpress.ExpressApp.RibbonUI.Win.Templates {
    /// <summary>
    /// Ribbon form of the main window: a view window's form with a navigation bar docked at the
    /// side, whose visibility it exposes.
    /// </summary>
    public class RibbonMainForm : RibbonDetailViewForm, INavigationBarVisibilitySupport {
        private Panel navigationBar = new Panel();
        private bool navigationBarVisible = true;
        public RibbonMainForm(TemplateInfoNodeWrapper templateInfo)
            : base(templateInfo) {
            navigationBar.Dock = DockStyle.Left;
            navigationBar.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(navigationBar);
            // Docked after the ribbon and before the view area, so it runs beside the view area.
            Controls.SetChildIndex(navigationBar, 1);
        }
        public event EventHandler NavigationBarVisibleChanged;
        public bool NavigationBarVisible {
            get { return navigationBarVisible; }
            set {
                if(navigationBarVisible != value) {
                    navigationBarVisible = value;
                    navigationBar.Visible = value;
                    if(NavigationBarVisibleChanged != null) {
                        NavigationBarVisibleChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
