using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers.Items;
using DevExpress.ExpressApp.Win.Templates.ActionContainers.Items;

namespace DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers {
    /// <summary>
    /// Owns the bar items of one ribbon. The template's pages and page groups are made up front in
    /// Index order; pages of the Default category go straight on the ribbon, other categories become
    /// ribbon page categories. Each registered action gets an item for every template Item that
    /// names it.
    /// </summary>
    public class RibbonActionRegistrator {
        private RibbonControl ribbon;
        private BarManager barManager = new BarManager();
        private List<ItemBase> items = new List<ItemBase>();
        private Dictionary<ItemInfoNodeWrapper, RibbonPageGroup> itemPageGroups = new Dictionary<ItemInfoNodeWrapper, RibbonPageGroup>();
        private Dictionary<BarItem, int> barItemIndexes = new Dictionary<BarItem, int>();
        public RibbonActionRegistrator(RibbonControl ribbon, TemplateInfoNodeWrapper templateInfo) {
            this.ribbon = ribbon;
            foreach(PageCategoryInfoNodeWrapper pageCategoryInfo in templateInfo.PageCategories.OrderBy(pageCategory => pageCategory.Index)) {
                RibbonPageCategory pageCategory = null;
                if(pageCategoryInfo.Id != PageCategoryInfoNodeWrapper.DefaultPageCategoryId) {
                    pageCategory = new RibbonPageCategory(pageCategoryInfo.Caption, Color.FromKnownColor(pageCategoryInfo.Color));
                    ribbon.PageCategories.Add(pageCategory);
                }
                foreach(PageInfoNodeWrapper pageInfo in pageCategoryInfo.Pages.OrderBy(page => page.Index)) {
                    RibbonPage page = new RibbonPage(pageInfo.Caption);
                    ribbon.Pages.Add(page);
                    if(pageCategory != null) {
                        pageCategory.Pages.Add(page);
                    }
                    foreach(PageGroupInfoNodeWrapper pageGroupInfo in pageInfo.PageGroups.OrderBy(pageGroup => pageGroup.Index)) {
                        RibbonPageGroup pageGroup = new RibbonPageGroup(pageGroupInfo.Caption);
                        page.Groups.Add(pageGroup);
                        foreach(ItemInfoNodeWrapper itemInfo in pageGroupInfo.Items) {
                            itemPageGroups.Add(itemInfo, pageGroup);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// An item takes its RibbonStyle and BeginGroup from the template Item, and its place among
        /// the group's items from its Index, whatever the order in which actions are registered.
        /// </summary>
        public void RegisterAction(ActionBase action) {
            foreach(KeyValuePair<ItemInfoNodeWrapper, RibbonPageGroup> itemPageGroup in itemPageGroups) {
                ItemInfoNodeWrapper itemInfo = itemPageGroup.Key;
                if(itemInfo.ActionId == action.Id) {
                    ItemBase item = itemInfo.HasItemBuilder ? (ItemBase)new CustomRibbonActionItem(action, barManager, itemInfo) : new ActionBaseItem(action, barManager);
                    item.Control.RibbonStyle = itemInfo.RibbonStyle;
                    int position = 0;
                    foreach(BarItemLink link in itemPageGroup.Value.ItemLinks) {
                        if(barItemIndexes[link.Item] <= itemInfo.Index) {
                            position++;
                        }
                    }
                    barItemIndexes.Add(item.Control, itemInfo.Index);
                    itemPageGroup.Value.InsertItem(position, item.Control, itemInfo.BeginGroup);
                    items.Add(item);
                }
            }
        }
        public IList<ItemBase> Items {
            get { return items.AsReadOnly(); }
        }
        public void BeginUpdate() {
            ribbon.SuspendLayout();
        }
        public void EndUpdate() {
            ribbon.ResumeLayout();
        }
    }
}
