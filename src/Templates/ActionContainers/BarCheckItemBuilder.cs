/*
 * Shows a SingleChoiceAction as a ribbon check item and keeps the check state and the action's
 * selection in step in both directions. CreateRibbonItem must run first: it stores the action and
 * the new item in fields and subscribes to the action's Execute and SelectedItemChanged events and
 * the item's CheckedChanged event. The Data of every choice item is read as bool. A user toggle
 * executes the matching choice, and the isInCheckChangedProcessing flag stops the action's
 * resulting events from writing back into the item while that toggle is in progress.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.NodeWrappers;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers {
    /// <summary>
    /// Each instance keeps one action and one item in fields, so one builder serves one created
    /// item.
    /// </summary>
    public class BarCheckItemBuilder : IRibbonItemBuilder {
        private SingleChoiceAction singleChoiceAction;
        private BarCheckItem barCheckItem;
        private bool isInCheckChangedProcessing;
        public BarItem CreateRibbonItem(ActionBase action, ItemInfoNodeWrapper itemInfo, BarManager barManager) {
            // Any action that is not a SingleChoiceAction is rejected by Guard before anything is
            // created or subscribed.
            Guard.ArgumentIs(typeof(SingleChoiceAction), action, "action");
            barCheckItem = new BarCheckItem();
            singleChoiceAction = (SingleChoiceAction)action;
            singleChoiceAction.Execute += new SingleChoiceActionExecuteEventHandler(singleChoiceAction_Execute);
            singleChoiceAction.SelectedItemChanged += new EventHandler(singleChoiceAction_SelectedItemChanged);
            barCheckItem.Caption = singleChoiceAction.Caption;
            // With no selected item, the check item starts unchecked and has no hint.
            if(singleChoiceAction.SelectedItem != null) {
                barCheckItem.Checked = (bool)singleChoiceAction.SelectedItem.Data;
                barCheckItem.Hint = singleChoiceAction.SelectedItem.Caption;
            } else {
                barCheckItem.Checked = false;
            }
            barCheckItem.CheckedChanged += new ItemClickEventHandler(barCheckItem_CheckedChanged);
            return barCheckItem;
        }
        private void singleChoiceAction_SelectedItemChanged(object sender, EventArgs e) {
            // Updates the item from the action's selection unless the change came from this
            // builder's own toggle.
            if(!isInCheckChangedProcessing && ((SingleChoiceAction)sender).SelectedItem != null) {
                barCheckItem.Checked = (bool)singleChoiceAction.SelectedItem.Data;
                barCheckItem.Hint = singleChoiceAction.SelectedItem.Caption;
            }
        }
        private void singleChoiceAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e) {
            if(!isInCheckChangedProcessing) {
                barCheckItem.Checked = (bool)e.SelectedChoiceActionItem.Data;
            }
        }
        private void barCheckItem_CheckedChanged(object sender, ItemClickEventArgs e) {
            isInCheckChangedProcessing = true;
            try {
                // Picks Items[0] when its bool Data equals the new check state, and Items[1]
                // otherwise. For example, if Items[0].Data is true and the item was just
                // unchecked, Items[1] is executed, so the action needs at least two items.
                ChoiceActionItem item = (bool)singleChoiceAction.Items[0].Data == barCheckItem.Checked ? singleChoiceAction.Items[0] : singleChoiceAction.Items[1];
                singleChoiceAction.DoExecute(item);
                barCheckItem.Hint = singleChoiceAction.SelectedItem.Caption;
            } finally {
                isInCheckChangedProcessing = false;
            }
        }
    }
}
