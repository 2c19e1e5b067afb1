// Stand-in for the host framework's actions: an action runs its handlers when executed, unless it
// is inactive; an exception thrown while it runs raises HandleException and is thrown on unless a
// handler marks it handled. Only the members that the module and the start call.
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Actions {
    public class HandleExceptionEventArgs : EventArgs {
        private readonly Exception exception;
        public HandleExceptionEventArgs(Exception exception) {
            this.exception = exception;
        }
        public Exception Exception {
            get { return exception; }
        }
        public bool Handled { get; set; }
    }
    public abstract class ActionBase {
        private readonly string id;
        private readonly BoolList active = new BoolList();
        /// <summary>
        /// The owner is ignored in this stub, so an action reaches its controller's Actions only
        /// through RegisterActions; in the host framework, passing the owner already adds the
        /// action to that controller's actions.
        /// </summary>
        protected ActionBase(Controller owner, string id, string category) {
            this.id = id;
            Caption = id;
            Category = category;
        }
        public string Id {
            get { return id; }
        }
        public string Caption { get; set; }
        public string Category { get; set; }
        public string ImageName { get; set; }
        public BoolList Active {
            get { return active; }
        }
        public event EventHandler<HandleExceptionEventArgs> HandleException;
        protected void ExecuteCore(Action run) {
            if(!Active) {
                return;
            }
            try {
                run();
            } catch(Exception exception) {
                HandleExceptionEventArgs args = new HandleExceptionEventArgs(exception);
                if(HandleException != null) {
                    HandleException(this, args);
                }
                if(!args.Handled) {
                    throw;
                }
            }
        }
    }
    public class SimpleAction : ActionBase {
        public SimpleAction(Controller owner, string id, string category) : base(owner, id, category) { }
        public event EventHandler Execute;
        public void DoExecute() {
            ExecuteCore(delegate {
                if(Execute != null) {
                    Execute(this, EventArgs.Empty);
                }
            });
        }
    }
    /// <summary>
    /// Shows no popup window here: it runs its Execute handlers as a simple action does.
    /// </summary>
    public class PopupWindowShowAction : SimpleAction {
        public PopupWindowShowAction(Controller owner, string id, string category) : base(owner, id, category) { }
    }
    public enum SingleChoiceActionItemType { ItemIsOperation, ItemIsMode }
    public class ChoiceActionItem {
        private readonly string caption;
        private readonly object data;
        public ChoiceActionItem(string caption, object data) {
            this.caption = caption;
            this.data = data;
        }
        public string Caption {
            get { return caption; }
        }
        public object Data {
            get { return data; }
        }
    }
    public class SingleChoiceActionExecuteEventArgs : EventArgs {
        private readonly ChoiceActionItem selectedChoiceActionItem;
        public SingleChoiceActionExecuteEventArgs(ChoiceActionItem selectedChoiceActionItem) {
            this.selectedChoiceActionItem = selectedChoiceActionItem;
        }
        public ChoiceActionItem SelectedChoiceActionItem {
            get { return selectedChoiceActionItem; }
        }
    }
    public delegate void SingleChoiceActionExecuteEventHandler(object sender, SingleChoiceActionExecuteEventArgs e);
    public class SingleChoiceAction : ActionBase {
        private readonly List<ChoiceActionItem> items = new List<ChoiceActionItem>();
        private ChoiceActionItem selectedItem;
        public SingleChoiceAction(Controller owner, string id, string category) : base(owner, id, category) { }
        public IList<ChoiceActionItem> Items {
            get { return items; }
        }
        public SingleChoiceActionItemType ItemType { get; set; }
        public event EventHandler SelectedItemChanged;
        public event SingleChoiceActionExecuteEventHandler Execute;
        public ChoiceActionItem SelectedItem {
            get { return selectedItem; }
            set {
                if(selectedItem != value) {
                    selectedItem = value;
                    if(SelectedItemChanged != null) {
                        SelectedItemChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// In ItemIsMode the item becomes the selected one before the handlers run.
        /// </summary>
        public void DoExecute(ChoiceActionItem item) {
            ExecuteCore(delegate {
                if(ItemType == SingleChoiceActionItemType.ItemIsMode) {
                    SelectedItem = item;
                }
                if(Execute != null) {
                    Execute(this, new SingleChoiceActionExecuteEventArgs(item));
                }
            });
        }
    }
}
