/*
 * Exposes one ribbon Item node of the application model as typed properties. Each property reads
 * or writes a named attribute on the wrapped DictionaryNode, so changes go straight into the model
 * tree. Page groups create and list these wrappers, and the template's action lookup reads
 * ActionId from them.
 */
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.ExpressApp.RibbonUI.Win {

    public class ItemInfoNodeWrapper : RibbonInfoNodeWrapperBase {
        public const string NodeName = "Item";
        public const string ActionIdAttributeName = "ActionID";
        public const string RibbonStyleAttributeName = "RibbonStyle";
        public const string BeginGroupAttributeName = "BeginGroup";
        public const string ItemBuilderTypeNameAttributeName = "ItemBuilderTypeName";
        /// <summary>
        /// The parameterless form builds a detached node named "Item". It belongs to no tree until
        /// a parent's AddChildNode receives it.
        /// </summary>
        public ItemInfoNodeWrapper() : base(new DictionaryNode(ItemInfoNodeWrapper.NodeName)) { }
        public ItemInfoNodeWrapper(DictionaryNode node) : base(node) { }
        public string ActionId {
            get { return Node.GetAttributeValue(ItemInfoNodeWrapper.ActionIdAttributeName); }
            set { Node.SetAttribute(ItemInfoNodeWrapper.ActionIdAttributeName, value); }
        }
        public RibbonItemStyles RibbonStyle {
            // RibbonStyle is stored as the enum name's text, and Default is passed as the fallback
            // when reading.
            get { return Node.GetAttributeEnumValue<RibbonItemStyles>(ItemInfoNodeWrapper.RibbonStyleAttributeName, RibbonItemStyles.Default); }
            set { Node.SetAttribute(ItemInfoNodeWrapper.RibbonStyleAttributeName, value.ToString()); }
        }
        public bool BeginGroup {
            get { return Node.GetAttributeBoolValue(ItemInfoNodeWrapper.BeginGroupAttributeName, false); }
            set { Node.SetAttribute(ItemInfoNodeWrapper.BeginGroupAttributeName, value); }
        }
        public string ItemBuilderTypeName {
            get { return Node.GetAttributeValue(ItemInfoNodeWrapper.ItemBuilderTypeNameAttributeName); }
            set { Node.SetAttribute(ItemInfoNodeWrapper.ItemBuilderTypeNameAttributeName, value); }
        }
        /// <summary>
        /// True for any non-empty type name; null and "" both mean no builder.
        /// </summary>
        public bool HasItemBuilder {
            get { return !string.IsNullOrEmpty(ItemBuilderTypeName); }
        }
    }
}
