/*
 * Wraps a Page node of the ribbon model, which holds PageGroup children. AddPageGroup creates a
 * group whose ID and caption both equal the given ID and attaches it. FindPageGroup returns a
 * wrapper over the child with that ID, or null, and PageGroups lists all of them.
 */
using System.Collections.Generic;

namespace DevExpress.ExpressApp.RibbonUI.Win {

    public class PageInfoNodeWrapper : RibbonInfoNodeWrapperBase {
        public const string NodeName = "Page";
        public const string RestPageId = "Miscellaneous";
        public PageInfoNodeWrapper() : base(new DictionaryNode(PageInfoNodeWrapper.NodeName)) { }
        public PageInfoNodeWrapper(DictionaryNode node) : base(node) { }
        public PageGroupInfoNodeWrapper AddPageGroup(string pageGroupId) {
            PageGroupInfoNodeWrapper pageGroup = new PageGroupInfoNodeWrapper();
            pageGroup.Id = pageGroupId;
            pageGroup.Caption = pageGroupId;
            Node.AddChildNode(pageGroup.Node);
            return pageGroup;
        }
        public PageGroupInfoNodeWrapper FindPageGroup(string pageGroupId) {
            DictionaryNode pageGroupNode = Node.FindChildNode(PageGroupInfoNodeWrapper.NodeName, RibbonInfoNodeWrapperBase.IdAttribute, pageGroupId);
            return pageGroupNode != null ? new PageGroupInfoNodeWrapper(pageGroupNode) : null;
        }
        public IList<PageGroupInfoNodeWrapper> PageGroups {
            get { return GetChildWrappers<PageGroupInfoNodeWrapper>(PageGroupInfoNodeWrapper.NodeName); }
        }
    }
}
