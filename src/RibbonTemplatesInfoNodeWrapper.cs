/*
 * Wraps the RibbonTemplates node, the ribbon root that the frame template factory searches by
 * path. It manages the node's Template children: adding one by ID, attaching an already built
 * template, finding one by ID, or listing them all.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.NodeWrappers;

namespace DevExpress.ExpressApp.RibbonUI.Win {
    public class RibbonTemplatesInfoNodeWrapper : NodeWrapper {
        public const string NodeName = "RibbonTemplates";
        public RibbonTemplatesInfoNodeWrapper() : base(new DictionaryNode(RibbonTemplatesInfoNodeWrapper.NodeName)) { }
        protected ICollection<PageCategoryInfoNodeWrapper> GetOrderedChildWrappers<T1>() {
            throw new Exception("The method or operation is not implemented.");
        }
        public RibbonTemplatesInfoNodeWrapper(DictionaryNode node) : base(node) { }
        public TemplateInfoNodeWrapper AddTemplate(string templateId) {
            TemplateInfoNodeWrapper template = new TemplateInfoNodeWrapper();
            template.Id = templateId;
            Node.AddChildNode(template.Node);
            return template;
        }
        /// <summary>
        /// Attaches the given wrapper's node as it is and returns the same instance, so attributes
        /// set beforehand are kept; the string overload sets only the ID.
        /// </summary>
        public TemplateInfoNodeWrapper AddTemplate(TemplateInfoNodeWrapper template) {
            Node.AddChildNode(template.Node);
            return template;
        }
        public TemplateInfoNodeWrapper FindTemplate(string templateId) {
            DictionaryNode templateNode = Node.FindChildNode(TemplateInfoNodeWrapper.NodeName, RibbonInfoNodeWrapperBase.IdAttribute, templateId);
            return templateNode != null ? new TemplateInfoNodeWrapper(templateNode) : null;
        }
        public IList<TemplateInfoNodeWrapper> Templates {
            get { return GetChildWrappers<TemplateInfoNodeWrapper>(TemplateInfoNodeWrapper.NodeName); }
        }
    }
}
