// Stand-in for the host framework's application: modules, the application model built from the
// actions of the modules' controllers, and windows whose controllers and template it creates.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Core.DictionaryHelpers;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.ExpressApp.Win.Templates.Controls;

namespace DevExpress.ExpressApp {
    public class ModuleBase {
        public virtual void Setup(XafApplication application) { }
        public virtual void UpdateModel(Dictionary model) { }
        public virtual Schema GetSchema() {
            return null;
        }
    }
    public class Controller {
        private readonly List<ActionBase> actions = new List<ActionBase>();
        public IList<ActionBase> Actions {
            get { return actions.AsReadOnly(); }
        }
        public XafApplication Application { get; internal set; }
        protected void RegisterActions(params ActionBase[] actions) {
            this.actions.AddRange(actions);
        }
        protected internal virtual void OnActivated() { }
        protected internal virtual void OnDeactivating() { }
    }
    public enum WindowType { Any, Main, Child }
    public class WindowController : Controller {
        public WindowType TargetWindowType { get; set; }
        public Frame Frame { get; internal set; }
    }
    public class Frame {
        private IFrameTemplate template;
        public event EventHandler TemplateChanged;
        public IFrameTemplate Template {
            get { return template; }
            set {
                template = value;
                if(TemplateChanged != null) {
                    TemplateChanged(this, EventArgs.Empty);
                }
            }
        }
    }
    public class XafApplication {
        private readonly List<ModuleBase> modules = new List<ModuleBase>();
        private readonly List<Type> controllerTypes = new List<Type>();
        public IList<ModuleBase> Modules {
            get { return modules; }
        }
        public Dictionary Model { get; private set; }
        protected IList<Type> ControllerTypes {
            get { return controllerTypes; }
        }
        /// <summary>
        /// Sets up each module, builds the model with an Action node for each action of the public,
        /// non-abstract controllers in the modules' assemblies, then lets each module update it.
        /// </summary>
        public void Setup() {
            foreach(ModuleBase module in modules) {
                module.Setup(this);
            }
            // This stub's model holds only the ActionDesign/Actions node, built in code; the host
            // framework's model also takes nodes from module schemas and model files.
            DictionaryNode rootNode = new DictionaryXmlReader().ReadFromString("<Application><ActionDesign><Actions /></ActionDesign></Application>");
            DictionaryNode actionsNode = rootNode.GetChildNodeByPath("ActionDesign/Actions");
            List<Assembly> assemblies = new List<Assembly>();
            foreach(ModuleBase module in modules) {
                if(!assemblies.Contains(module.GetType().Assembly)) {
                    assemblies.Add(module.GetType().Assembly);
                    foreach(Type type in module.GetType().Assembly.GetExportedTypes()) {
                        if(typeof(Controller).IsAssignableFrom(type) && !type.IsAbstract) {
                            controllerTypes.Add(type);
                            foreach(ActionBase action in ((Controller)Activator.CreateInstance(type)).Actions) {
                                DictionaryNode actionNode = new DictionaryNode("Action");
                                actionNode.SetAttribute("ID", action.Id);
                                actionNode.SetAttribute("Category", action.Category);
                                actionNode.SetAttribute("Caption", action.Caption);
                                actionsNode.AddChildNode(actionNode);
                            }
                        }
                    }
                }
            }
            Model = new Dictionary(rootNode);
            foreach(ModuleBase module in modules) {
                module.UpdateModel(Model);
            }
        }
    }
}
namespace DevExpress.ExpressApp.Win {
    public interface INavigationBarVisibilitySupport {
        bool NavigationBarVisible { get; set; }
        event EventHandler NavigationBarVisibleChanged;
    }
    public class WinApplication : XafApplication {
        public DefaultFrameTemplateFactory FrameTemplateFactory { get; set; }
        /// <summary>
        /// A window of the main or view kind: new instances of the controllers that target it,
        /// activated, then its template, then each action registered in the template's container
        /// whose ContainerId is the action's Category. Closing the form deactivates the controllers.
        /// </summary>
        public Frame CreateWindow(TemplateContext context) {
            WindowType windowType = context == TemplateContext.ApplicationWindow ? WindowType.Main : WindowType.Child;
            Frame frame = new Frame();
            List<WindowController> controllers = new List<WindowController>();
            foreach(Type type in ControllerTypes) {
                WindowController controller = Activator.CreateInstance(type) as WindowController;
                if(controller != null && (controller.TargetWindowType == windowType || controller.TargetWindowType == WindowType.Any)) {
                    controller.Frame = frame;
                    controller.Application = this;
                    controllers.Add(controller);
                }
            }
            foreach(WindowController controller in controllers) {
                controller.OnActivated();
            }
            frame.Template = FrameTemplateFactory.CreateTemplate(context);
            foreach(IActionContainer container in frame.Template.GetContainers()) {
                ISupportUpdate supportUpdate = container as ISupportUpdate;
                if(supportUpdate != null) {
                    supportUpdate.BeginUpdate();
                }
                foreach(WindowController controller in controllers) {
                    foreach(ActionBase action in controller.Actions) {
                        if(action.Category == container.ContainerId) {
                            container.Register(action);
                        }
                    }
                }
                if(supportUpdate != null) {
                    supportUpdate.EndUpdate();
                }
            }
            ((Form)frame.Template).FormClosed += delegate {
                foreach(WindowController controller in controllers) {
                    controller.OnDeactivating();
                }
            };
            return frame;
        }
        public void ShowViewWindow() {
            ((Form)CreateWindow(TemplateContext.View).Template).Show();
        }
        public void Start() {
            System.Windows.Forms.Application.Run((Form)CreateWindow(TemplateContext.ApplicationWindow).Template);
        }
    }
}
