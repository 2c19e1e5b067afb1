/*
 * Checks the plumbing between actions and ribbon controls on forms made by the application that
 * Host sets up. The navigation bar check item and the skin gallery must stay in step with their
 * single-choice actions in both directions, the navigation bar item must appear only in the main
 * window, a wrong builder type must fail with the module's message, action errors must take the
 * expected route, and a container must register each action once and report the one running. Items
 * come from Host.FindItem, and reading Control builds the ribbon control that the test then
 * clicks.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.RibbonUI.Win;
using DevExpress.ExpressApp.RibbonUI.Win.Templates;
using DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers;
using DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers.Items;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Xunit;

namespace RibbonUI.Tests {
    public class PlumbingTests {
        [Fact]
        public void NavigationBarItemAndTheFormsNavigationBarFollowEachOther() {
            RibbonMainForm form = (RibbonMainForm)Host.SetUp().CreateWindow(TemplateContext.ApplicationWindow).Template;
            SingleChoiceAction action = (SingleChoiceAction)Host.FindItem(form, "NavigationBar").Action;
            // Action and control come from the same registered item, so this check item is the
            // control made for that action.
            BarCheckItem item = Assert.IsType<BarCheckItem>(Host.FindItem(form, "NavigationBar").Control);
            // The form starts with the navigation bar shown, so the check item starts checked.
            Assert.True(item.Checked);
            // Each click flips both the check mark and the form's NavigationBarVisible.
            item.PerformClick();
            Assert.False(item.Checked);
            Assert.False(form.NavigationBarVisible);
            item.PerformClick();
            Assert.True(form.NavigationBarVisible);
            // A change made on the form alone reaches the item and the action too: the item
            // unchecks and the action's selected choice becomes its second item.
            form.NavigationBarVisible = false;
            Assert.False(item.Checked);
            Assert.Same(action.Items[1], action.SelectedItem);
            // Running the "Show Navigation Bar" choice shows the bar again, so the action drives
            // the form as well as following it.
            action.DoExecute(action.Items.Single(choice => choice.Caption == "Show Navigation Bar"));
            Assert.True(form.NavigationBarVisible);
        }
        [Fact]
        public void NavigationBarIsOnlyInTheMainWindowWhileItIsOpen() {
            WinApplication application = Host.SetUp();
            // A view window's template is expected to have no navigation bar item.
            Assert.Null(Host.FindItem(application.CreateWindow(TemplateContext.View).Template, "NavigationBar"));
            Frame frame = application.CreateWindow(TemplateContext.ApplicationWindow);
            SingleChoiceAction action = (SingleChoiceAction)Host.FindItem(frame.Template, "NavigationBar").Action;
            ((Form)frame.Template).Show();
            ((Form)frame.Template).Close();
            // After the main form has been shown and closed, a new view template put into the
            // frame is expected to leave the action active.
            frame.Template = application.FrameTemplateFactory.CreateTemplate(TemplateContext.View);
            Assert.True(action.Active);
        }
        [Fact]
        public void ChooseSkinGalleryRunsTheChosenItemAndChecksTheSelection() {
            IFrameTemplate form = Host.SetUp().CreateWindow(TemplateContext.ApplicationWindow).Template;
            SingleChoiceAction action = (SingleChoiceAction)Host.FindItem(form, "ChooseSkin").Action;
            RibbonGalleryBarItem gallery = Assert.IsType<RibbonGalleryBarItem>(Host.FindItem(form, "ChooseSkin").Control);
            // The gallery holds one item per choice, and only the first is checked at the start.
            Assert.Equal(new[] { true, false, false }, gallery.Items.Select(item => item.Checked));
            ChoiceActionItem executed = null;
            action.Execute += delegate(object sender, SingleChoiceActionExecuteEventArgs e) { executed = e.SelectedChoiceActionItem; };
            // A gallery click runs the action with the matching choice and moves the check to the
            // clicked item.
            gallery.PerformGalleryItemClick(gallery.Items[1]);
            Assert.Same(action.Items[1], executed);
            Assert.Equal(new[] { false, true, false }, gallery.Items.Select(item => item.Checked));
            // Setting SelectedItem in code also moves the check, with no click.
            action.SelectedItem = action.Items[2];
            Assert.Equal(new[] { false, false, true }, gallery.Items.Select(item => item.Checked));
        }
        [Fact]
        public void ABuilderTypeThatIsNoItemBuilderFailsWithTheModulesMessage() {
            ItemInfoNodeWrapper itemInfo = new ItemInfoNodeWrapper();
            // System.Object can be created by name but is not an item builder.
            itemInfo.ItemBuilderTypeName = "System.Object";
            CustomRibbonActionItem item = new CustomRibbonActionItem(new SimpleAction(null, "Export", "Export"), new BarManager(), itemInfo);
            // Making the item does not fail; the error comes when Control is first read and builds
            // the control. Assert.Throws needs exactly Exception, not a subclass.
            Exception exception = Assert.Throws<Exception>(() => item.Control);
            Assert.Equal("'System.Object' type doesn't implement IRibbonItemBuilder interface", exception.Message);
        }
        [Fact]
        public void ActionErrorsGoToTheThreadExceptionHandlerButAPopupWindowActionsDoNot() {
            IFrameTemplate form = Host.SetUp().FrameTemplateFactory.CreateTemplate(TemplateContext.ApplicationWindow);
            SimpleAction export = new SimpleAction(null, "Export", "Export");
            PopupWindowShowAction print = new PopupWindowShowAction(null, "Print", "Export");
            // Both handlers throw, so the test sees which route each error takes.
            export.Execute += delegate { throw new InvalidOperationException("export"); };
            print.Execute += delegate { throw new InvalidOperationException("print"); };
            Host.Container(form, "Export").Register(export);
            Host.Container(form, "Export").Register(print);
            Exception reported = null;
            ThreadExceptionEventHandler handler = delegate(object sender, ThreadExceptionEventArgs e) { reported = e.Exception; };
            // Application.ThreadException is static, so the handler is removed in finally to keep
            // it from catching errors of later tests.
            Application.ThreadException += handler;
            try {
                // The simple action's error does not leave PerformClick; it reaches the handler
                // instead.
                Host.FindItem(form, "Export").Control.PerformClick();
                Assert.Equal("export", reported.Message);
                reported = null;
                // The popup action's error leaves PerformClick, and the handler receives nothing.
                Assert.Equal("print", Assert.Throws<InvalidOperationException>(() => Host.FindItem(form, "Print").Control.PerformClick()).Message);
                Assert.Null(reported);
            } finally {
                Application.ThreadException -= handler;
            }
        }
        [Fact]
        public void ContainerRegistersAnActionOnceAndKnowsWhichOneIsExecuting() {
            IFrameTemplate form = Host.SetUp().FrameTemplateFactory.CreateTemplate(TemplateContext.ApplicationWindow);
            RibbonActionContainer container = Host.Container(form, "Export");
            SimpleAction export = new SimpleAction(null, "Export", "Export");
            ActionBase executing = null;
            // The handler records the action that the container reports while the click is
            // running.
            export.Execute += delegate { executing = container.GetExecutingAction(); };
            container.Register(export);
            // Registering the same action a second time adds neither a second item nor a second
            // action.
            container.Register(export);
            Assert.Single(container.ActionRegistrator.Items);
            Assert.Single(container.Actions);
            // The click runs the action through the item's control.
            container.ActionRegistrator.Items[0].Control.PerformClick();
            Assert.Same(export, executing);
            // Once the click returns, no action is reported as executing.
            Assert.Null(container.GetExecutingAction());
        }
    }
}
