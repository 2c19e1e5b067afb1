/*
 * Creates a ribbon item through a builder class named by the model item's ItemBuilderTypeName, so
 * the model can choose a custom control for one action. The builder receives the action, the item
 * info and the bar manager.
 */
using System;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Actions;
using DevExpress.XtraBars;
using DevExpress.ExpressApp.NodeWrappers;

namespace DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers.Items {
    public class CustomRibbonActionItem : DevExpress.ExpressApp.Win.Templates.ActionContainers.Items.ItemBase {
        private ItemInfoNodeWrapper itemInfo;
        public CustomRibbonActionItem(ActionBase action, BarManager barManager, ItemInfoNodeWrapper itemInfo)
            : base(action, barManager) {
            this.itemInfo = itemInfo;
        }
        protected override BarItem CreateControlCore() {
            // A type that does not implement IRibbonItemBuilder becomes null through the as cast,
            // and the exception that follows names that type.
            IRibbonItemBuilder builder = ReflectionHelper.CreateObject(itemInfo.ItemBuilderTypeName) as IRibbonItemBuilder;
            if(builder == null) {
                throw new Exception(String.Format("'{0}' type doesn't implement IRibbonItemBuilder interface", itemInfo.ItemBuilderTypeName));
            }
            return builder.CreateRibbonItem(Action, itemInfo, Manager);
        }
    }
}
