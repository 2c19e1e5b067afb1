/*
 * Wraps one ribbon Template node, which holds PageCategory children. It also reports whether an
 * action already appears anywhere in the template's ribbon by walking categories, pages, groups
 * and items in turn.
 */
using System.Collections.Generic;

namespace DevExpress.ExpressApp.RibbonUI.Win {
    public class TemplateInfoNodeWrapper : RibbonInfoNodeWrapperBase {
        public const string NodeName = "Template";
        public TemplateInfoNodeWrapper() : base(new DictionaryNode(TemplateInfoNodeWrapper.NodeName)) { }
        public TemplateInfoNodeWrapper(DictionaryNode node) : base(node) { }
        /// <summary>
        /// As with pages and groups, the caption starts equal to the ID; AddPageCategory("Default")
        /// gives both ID and Caption "Default".
        /// </summary>
        public PageCategoryInfoNodeWrapper AddPageCategory(string pageCategoryId) {
            PageCategoryInfoNodeWrapper pageCategory = new PageCategoryInfoNodeWrapper();
            pageCategory.Id = pageCategoryId;
            pageCategory.Caption = pageCategoryId;
            Node.AddChildNode(pageCategory.Node);
            return pageCategory;
        }
        public PageCategoryInfoNodeWrapper FindPageCategory(string pageCategoryId) {
            DictionaryNode pageCategoryNode = Node.FindChildNode(PageCategoryInfoNodeWrapper.NodeName, RibbonInfoNodeWrapperBase.IdAttribute, pageCategoryId);
            return pageCategoryNode != null ? new PageCategoryInfoNodeWrapper(pageCategoryNode) : null;
        }
        public IList<PageCategoryInfoNodeWrapper> PageCategories {
            get { return GetChildWrappers<PageCategoryInfoNodeWrapper>(PageCategoryInfoNodeWrapper.NodeName); }
        }
        /// <summary>
        /// Returns true at the first item whose ActionId equals actionId under ordinal,
        /// case-sensitive string comparison. A template with no categories, or whose groups hold no
        /// items, returns false.
        /// </summary>
        public bool HasAction(string actionId) {
            foreach(PageCategoryInfoNodeWrapper category in PageCategories) {
                foreach(PageInfoNodeWrapper page in category.Pages) {
                    foreach(PageGroupInfoNodeWrapper pageGroup in page.PageGroups) {
                        foreach(ItemInfoNodeWrapper item in pageGroup.Items) {
                            if(item.ActionId == actionId) {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
