using System.Collections.Generic;

namespace DevExpress.ExpressApp.RibbonUI.Win {
    /// <summary>
    /// A group of items on a ribbon page.
    /// </summary>
    public class PageGroupInfoNodeWrapper : RibbonInfoNodeWrapperBase {
        public const string NodeName = "PageGroup";
        /// <summary>
        /// Reserved group ID. It has the same value as the reserved page ID but is a separate
        /// constant.
        /// </summary>
        public const string RestPageGroupId = "Miscellaneous";
        public const string RestCategoriesAttribute = "RestCategories";
        public const string ImageNameAttribute = "ImageName";
        public PageGroupInfoNodeWrapper() : base(new DictionaryNode(PageGroupInfoNodeWrapper.NodeName)) { }
        public PageGroupInfoNodeWrapper(DictionaryNode node) : base(node) { }
        public ItemInfoNodeWrapper AddItem(string itemId) {
            ItemInfoNodeWrapper pageItem = new ItemInfoNodeWrapper();
            pageItem.Id = itemId;
            Node.AddChildNode(pageItem.Node);
            return pageItem;
        }
        /// <summary>
        /// The new ID and Index come from the current item count. With 2 items the new one is
        /// "Item3" with Index 3. The number is raised past any ID that an item of the group holds,
        /// so after deleting Item1 from Item1 and Item2 the new one is "Item3".
        /// </summary>
        public ItemInfoNodeWrapper AddItem() {
            int itemIndex = Items.Count + 1;
            while(FindItem("Item" + itemIndex) != null) {
                itemIndex++;
            }
            string itemId = "Item" + itemIndex;
            ItemInfoNodeWrapper item = AddItem(itemId);
            item.Index = itemIndex;
            return item;
        }
        public ItemInfoNodeWrapper FindItem(string itemId) {
            DictionaryNode itemNode = Node.FindChildNode(ItemInfoNodeWrapper.NodeName, RibbonInfoNodeWrapperBase.IdAttribute, itemId);
            return itemNode != null ? new ItemInfoNodeWrapper(itemNode) : null;
        }
        public IList<ItemInfoNodeWrapper> Items {
            get { return GetChildWrappers<ItemInfoNodeWrapper>(ItemInfoNodeWrapper.NodeName); }
        }
        /// <summary>
        /// Raw attribute string. Its format is not interpreted here.
        /// </summary>
        public string RestCategories {
            get { return Node.GetAttributeValue(RestCategoriesAttribute); }
            set { Node.SetAttribute(RestCategoriesAttribute, value); }
        }
        public string ImageName {
            get { return Node.GetAttributeValue(ImageNameAttribute); }
            set { Node.SetAttribute(ImageNameAttribute, value); }
        }
    }
}
