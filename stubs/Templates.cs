// Stand-in for the host framework's templates: the window contexts, the frame template and action
// container contracts, the template factory, and the items that put an action on a bar.
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Templates;
using DevExpress.XtraBars;

namespace DevExpress.ExpressApp.Templates {
    public class TemplateContext {
        public static readonly TemplateContext ApplicationWindow = new TemplateContext("ApplicationWindowContext");
        public static readonly TemplateContext View = new TemplateContext("ViewContext");
        private readonly string name;
        private TemplateContext(string name) {
            this.name = name;
        }
        public string Name {
            get { return name; }
        }
    }
    public interface IFrameTemplate {
        ICollection<IActionContainer> GetContainers();
    }
    public interface IActionContainer {
        string ContainerId { get; }
        void Register(ActionBase action);
    }
    public interface IExecutingActionProvider {
        ActionBase GetExecutingAction();
    }
}
namespace DevExpress.ExpressApp.Win.Templates.Controls {
    public interface ISupportUpdate {
        void BeginUpdate();
        void EndUpdate();
    }
}
namespace DevExpress.ExpressApp.Win.Templates {
    public abstract class DefaultFrameTemplateFactory {
        public IFrameTemplate CreateTemplate(TemplateContext context) {
            return context == TemplateContext.ApplicationWindow ? CreateApplicationWindowTemplate() : CreateViewTemplate();
        }
        protected abstract IFrameTemplate CreateApplicationWindowTemplate();
        protected abstract IFrameTemplate CreateViewTemplate();
    }
}
namespace DevExpress.ExpressApp.Win.Templates.ActionContainers.Items {
    public abstract class ItemBase {
        private readonly ActionBase action;
        private readonly BarManager manager;
        private BarItem control;
        protected ItemBase(ActionBase action, BarManager manager) {
            this.action = action;
            this.manager = manager;
        }
        public ActionBase Action {
            get { return action; }
        }
        public BarManager Manager {
            get { return manager; }
        }
        public bool IsExecuting { get; protected set; }
        /// <summary>
        /// Made by CreateControlCore on first use.
        /// </summary>
        public BarItem Control {
            get {
                if(control == null) {
                    control = CreateControlCore();
                }
                return control;
            }
        }
        protected abstract BarItem CreateControlCore();
    }
    /// <summary>
    /// The plain item: a button that runs its action, IsExecuting while it runs.
    /// </summary>
    public class ActionBaseItem : ItemBase {
        public ActionBaseItem(ActionBase action, BarManager manager) : base(action, manager) { }
        protected override BarItem CreateControlCore() {
            BarButtonItem button = new BarButtonItem();
            button.Caption = Action.Caption;
            button.ItemClick += new ItemClickEventHandler(button_ItemClick);
            return button;
        }
        private void button_ItemClick(object sender, ItemClickEventArgs e) {
            IsExecuting = true;
            try {
                SingleChoiceAction singleChoiceAction = Action as SingleChoiceAction;
                if(singleChoiceAction != null) {
                    singleChoiceAction.DoExecute(singleChoiceAction.SelectedItem);
                } else {
                    ((SimpleAction)Action).DoExecute();
                }
            } finally {
                IsExecuting = false;
            }
        }
    }
}
