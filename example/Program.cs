// The start: does the host's part and no more. A WinApplication with the ribbon module and a small
// module of the host's standard actions, as the host framework would supply them, set up and shown.
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.RibbonUI.Win;
using DevExpress.ExpressApp.Win;

namespace RibbonExample {
    public static class Program {
        [STAThread]
        public static void Main() {
            WinApplication application = new WinApplication();
            application.Modules.Add(new RibbonUIWindowsFormsModule());
            application.Modules.Add(new ExampleModule());
            application.Setup();
            application.Start();
        }
        /// <summary>
        /// Each action writes one line to the console when it runs.
        /// </summary>
        internal static SimpleAction CreateAction(Controller owner, string id, string category) {
            SimpleAction action = new SimpleAction(owner, id, category);
            action.Execute += new EventHandler(action_Execute);
            return action;
        }
        private static void action_Execute(object sender, EventArgs e) {
            Console.WriteLine(((ActionBase)sender).Id + " executed");
        }
    }
    /// <summary>
    /// Its assembly holds the host's standard actions for the main and the view windows.
    /// </summary>
    public class ExampleModule : ModuleBase { }
    public class MainWindowActionsController : WindowController {
        public MainWindowActionsController() {
            TargetWindowType = WindowType.Main;
            SimpleAction newAction = Program.CreateAction(this, "New", "ObjectsCreation");
            newAction.Execute += new EventHandler(newAction_Execute);
            SingleChoiceAction chooseSkinAction = new SingleChoiceAction(this, "ChooseSkin", "Appearance");
            chooseSkinAction.ItemType = SingleChoiceActionItemType.ItemIsMode;
            foreach(string skin in new string[] { "Blue", "Black", "Silver" }) {
                chooseSkinAction.Items.Add(new ChoiceActionItem(skin, skin));
            }
            chooseSkinAction.SelectedItem = chooseSkinAction.Items[0];
            chooseSkinAction.Execute += new SingleChoiceActionExecuteEventHandler(chooseSkinAction_Execute);
            RegisterActions(newAction, Program.CreateAction(this, "Export", "Export"), chooseSkinAction,
                Program.CreateAction(this, "CheckSpelling", "Tools"), Program.CreateAction(this, "ShowLog", "Unspecified"));
        }
        private void newAction_Execute(object sender, EventArgs e) {
            ((WinApplication)Application).ShowViewWindow();
        }
        private void chooseSkinAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e) {
            Console.WriteLine("ChooseSkin executed: " + e.SelectedChoiceActionItem.Caption);
        }
    }
    public class ViewWindowActionsController : WindowController {
        public ViewWindowActionsController() {
            TargetWindowType = WindowType.Child;
            SimpleAction closeAction = Program.CreateAction(this, "Close", "Close");
            closeAction.Execute += new EventHandler(closeAction_Execute);
            RegisterActions(Program.CreateAction(this, "Save", "RecordEdit"), Program.CreateAction(this, "Delete", "RecordEdit"), closeAction);
        }
        private void closeAction_Execute(object sender, EventArgs e) {
            ((Form)Frame.Template).Close();
        }
    }
}
