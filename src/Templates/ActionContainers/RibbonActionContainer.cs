/*
 * Connects actions to a ribbon through a shared RibbonActionRegistrator identified by a container
 * ID. Register records each action once, hooks its HandleException event and hands it to the
 * registrator, while BeginUpdate and EndUpdate only forward to the registrator. GetExecutingAction
 * asks the registrator's items rather than this container's list. Dispose unhooks the exception
 * handlers and releases the list.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win.Templates.Controls;
using DevExpress.ExpressApp.Win.Templates.ActionContainers.Items;
using System.Collections.ObjectModel;

namespace DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers {
    public class RibbonActionContainer : IActionContainer, ISupportUpdate, IDisposable, IExecutingActionProvider {
        private List<ActionBase> actions = new List<ActionBase>();
        private RibbonActionRegistrator actionRegistrator;
        private string containerId;
        public RibbonActionContainer(RibbonActionRegistrator actionRegistrator, string containerId) {
            this.actionRegistrator = actionRegistrator;
            this.containerId = containerId;
        }
        /// <summary>
        /// Unhandled exceptions from any action except a PopupWindowShowAction go to the Windows
        /// Forms thread-exception handler and are then marked handled.
        /// </summary>
        private void action_OnException(object sender, HandleExceptionEventArgs e) {
            if(!e.Handled && !(sender is PopupWindowShowAction)) {
                System.Windows.Forms.Application.OnThreadException(e.Exception);
                e.Handled = true;
            }
        }
        public ActionBase GetExecutingAction() {
            // Scans all items of the registrator, which may include actions from other containers.
            // The first executing item wins, and null is returned when none is executing.
            foreach(ItemBase item in actionRegistrator.Items) {
                if(item.IsExecuting) {
                    return ((ActionBaseItem)item).Action;
                }
            }
            return null;
        }
        public RibbonActionRegistrator ActionRegistrator {
            get { return actionRegistrator; }
        }
        public string ContainerId {
            get { return containerId; }
            set { containerId = value; }
        }
        public void Register(ActionBase action) {
            // Repeated registration of the same action is ignored, so its exception handler is
            // attached only once.
            if(!actions.Contains(action)) {
                actions.Add(action);
                action.HandleException += new EventHandler<HandleExceptionEventArgs>(action_OnException);
                actionRegistrator.RegisterAction(action);
            }
        }
        public ReadOnlyCollection<ActionBase> Actions {
            // Wraps the live list rather than copying it, so later registrations show through an
            // existing wrapper.
            get { return new ReadOnlyCollection<ActionBase>(actions); }
        }
        public void BeginUpdate() {
            actionRegistrator.BeginUpdate();
        }
        public void EndUpdate() {
            actionRegistrator.EndUpdate();
        }
        public void Dispose() {
            // The null check makes a second Dispose call do nothing.
            if(actions != null) {
                foreach(ActionBase action in actions) {
                    // A newly built delegate still removes the earlier subscription, because
                    // delegate equality compares target and method.
                    action.HandleException -= new EventHandler<HandleExceptionEventArgs>(action_OnException);
                }
                actions.Clear();
                actions = null;
            }
        }
    }
}
