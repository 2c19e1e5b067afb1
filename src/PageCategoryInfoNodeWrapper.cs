/*
 * Wraps a PageCategory node of the ribbon model and builds or looks up its Page children by ID.
 * Each wrapper shares the DictionaryNode it was given, so edits made through it land in the model
 * tree.
 */
using System.Drawing;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.RibbonUI.Win {
    public class PageCategoryInfoNodeWrapper : RibbonInfoNodeWrapperBase {
        public const string NodeName = "PageCategory";
        public const string ColorAttribute = "Color";
        public const string DefaultPageCategoryId = "Default";
        public PageCategoryInfoNodeWrapper() : base(new DictionaryNode(PageCategoryInfoNodeWrapper.NodeName)) { }
        public PageCategoryInfoNodeWrapper(DictionaryNode node) : base(node) { }
        /// <summary>
        /// Id and Caption both start as pageId and are set before the node is attached. The
        /// returned wrapper keeps writing into the attached node.
        /// </summary>
        public PageInfoNodeWrapper AddPage(string pageId) {
            PageInfoNodeWrapper page = new PageInfoNodeWrapper();
            page.Id = pageId;
            page.Caption = pageId;
            Node.AddChildNode(page.Node);
            return page;
        }
        public PageInfoNodeWrapper FindPage(string pageId) {
            DictionaryNode pageNode = Node.FindChildNode(PageInfoNodeWrapper.NodeName, RibbonInfoNodeWrapperBase.IdAttribute, pageId);
            // Returns null when no Page child has that ID; each hit yields a new wrapper over the
            // found node.
            return pageNode != null ? new PageInfoNodeWrapper(pageNode) : null;
        }
        public IList<PageInfoNodeWrapper> Pages {
            get { return GetChildWrappers<PageInfoNodeWrapper>(PageInfoNodeWrapper.NodeName); }
        }
        public KnownColor Color {
            // Stored as a KnownColor name, with White as the fallback when reading.
            get { return Node.GetAttributeEnumValue<KnownColor>(PageCategoryInfoNodeWrapper.ColorAttribute, KnownColor.White); }
            set { Node.SetAttribute(PageCategoryInfoNodeWrapper.ColorAttribute, value.ToString()); }
        }
    }
}
