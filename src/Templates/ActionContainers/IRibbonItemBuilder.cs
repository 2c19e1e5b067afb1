using DevExpress.XtraBars;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers {
    /// <summary>
    /// Makes the bar item for an action whose template Item names this builder type in its
    /// ItemBuilderTypeName.
    /// </summary>
    public interface IRibbonItemBuilder {
        BarItem CreateRibbonItem(ActionBase action, ItemInfoNodeWrapper itemInfo, BarManager barManager);
    }
}
