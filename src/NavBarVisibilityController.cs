/*
 * A main-window controller that offers a Show/Hide Navigation Bar choice and keeps it in step with
 * the window template both ways. Picking an item sets the template's NavigationBarVisible, and the
 * template's NavigationBarVisibleChanged event moves the selection back. Setup binds to the
 * current template on activation and again on each TemplateChanged, unhooking the previous
 * template first.
 */
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Win;
using System;

namespace DevExpress.ExpressApp.RibbonUI.Win {
    public class NavBarVisibilityController : WindowController {
        private SingleChoiceAction navigationBarAction;
        private INavigationBarVisibilitySupport formWithNavBar;
        public NavBarVisibilityController() {
            TargetWindowType = WindowType.Main;
            navigationBarAction = new SingleChoiceAction(this, "NavigationBar", "Settings");
            // Each item's Data holds the visibility value: Execute casts it to bool, and the code
            // relies on Items[0] meaning shown and Items[1] hidden.
            navigationBarAction.Items.Add(new ChoiceActionItem("Show Navigation Bar", true));
            navigationBarAction.Items.Add(new ChoiceActionItem("Hide Navigation Bar", false));
            navigationBarAction.ItemType = SingleChoiceActionItemType.ItemIsMode;
            navigationBarAction.ImageName = "Action_NavigationBar";
            navigationBarAction.Execute += new SingleChoiceActionExecuteEventHandler(navigationBarAction_Execute);
            RegisterActions(navigationBarAction);
        }
        protected void Setup() {
            // Active is read below only after this item is set, so it is false whenever the
            // template lacks the interface, and the cast below then never runs.
            navigationBarAction.Active.SetItemValue("INavBarVisibilitySupport", Frame.Template is INavigationBarVisibilitySupport);
            // Unhooks the old template before binding the new one, so a replaced template no
            // longer drives the selection.
            if(formWithNavBar != null) {
                formWithNavBar.NavigationBarVisibleChanged -= new EventHandler(formWithNavBar_NavigationBarVisibleChanged);
                formWithNavBar = null;
            }
            if(Frame.Template != null && navigationBarAction.Active) {
                formWithNavBar = (INavigationBarVisibilitySupport)Frame.Template;
                formWithNavBar.NavigationBarVisibleChanged += new EventHandler(formWithNavBar_NavigationBarVisibleChanged);
                // Syncs the starting selection; a visible bar selects "Show Navigation Bar", a
                // hidden one "Hide Navigation Bar".
                navigationBarAction.SelectedItem = formWithNavBar.NavigationBarVisible ? navigationBarAction.Items[0] : navigationBarAction.Items[1];
            }
        }
        private void formWithNavBar_NavigationBarVisibleChanged(object sender, EventArgs e) {
            if(((INavigationBarVisibilitySupport)sender).NavigationBarVisible) {
                navigationBarAction.SelectedItem = navigationBarAction.Items[0];
            } else {
                navigationBarAction.SelectedItem = navigationBarAction.Items[1];
            }
        }
        protected override void OnActivated() {
            base.OnActivated();
            Setup();
            Frame.TemplateChanged += new EventHandler(Frame_TemplateChanged);
        }
        protected override void OnDeactivating() {
            base.OnDeactivating();
            Frame.TemplateChanged -= new EventHandler(Frame_TemplateChanged);
        }
        private void Frame_TemplateChanged(object sender, EventArgs e) {
            Setup();
        }
        private void navigationBarAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e) {
            formWithNavBar.NavigationBarVisible = (bool)e.SelectedChoiceActionItem.Data;
        }
    }
}
