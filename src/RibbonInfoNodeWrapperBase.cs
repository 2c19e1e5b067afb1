/*
 * Base for the ribbon model wrappers. It supplies the ID, Caption and Index attributes shared by
 * templates, categories, pages, groups and items, each reading or writing that attribute on the
 * wrapped node.
 */
using System;
using DevExpress.ExpressApp.NodeWrappers;

namespace DevExpress.ExpressApp.RibbonUI.Win {
    public abstract class RibbonInfoNodeWrapperBase : NodeWrapper {
        public const string IdAttribute = "ID";
        public const string CaptionAttribute = "Caption";
        public const string IndexAttribute = "Index";
        public RibbonInfoNodeWrapperBase(DictionaryNode node)
            : base(node) {
        }
        public String Id {
            get { return Node.GetAttributeValue(IdAttribute); }
            set { Node.SetAttribute(IdAttribute, value); }
        }
        public String Caption {
            get { return Node.GetAttributeValue(CaptionAttribute); }
            set { Node.SetAttribute(CaptionAttribute, value); }
        }
        public int Index {
            // Index is kept as a node attribute and read back as an int.
            get { return Node.GetAttributeIntValue(IndexAttribute); }
            set { Node.SetAttribute(IndexAttribute, value); }
        }
    }
}
