// Stand-in for the host framework's application model: a tree of named nodes with string
// attributes, read from XML and found by path. Only the members that the module calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

namespace DevExpress.ExpressApp {
    public class DictionaryElement {
        internal Dictionary dictionary;
        internal DictionaryNode parent;
        /// <summary>
        /// The dictionary whose root node is this element's root; null while the tree is not in one.
        /// </summary>
        public Dictionary Dictionary {
            get {
                DictionaryElement root = this;
                while(root.parent != null) {
                    root = root.parent;
                }
                return root.dictionary;
            }
        }
    }
    public class DictionaryNode : DictionaryElement {
        private readonly string name;
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
        private readonly List<DictionaryNode> childNodes = new List<DictionaryNode>();
        public DictionaryNode(string name) {
            this.name = name;
        }
        public string Name {
            get { return name; }
        }
        public IList<DictionaryNode> ChildNodes {
            get { return childNodes.AsReadOnly(); }
        }
        /// <summary>
        /// A missing attribute reads as an empty string.
        /// </summary>
        public string GetAttributeValue(string attributeName) {
            string value;
            return attributes.TryGetValue(attributeName, out value) ? value : "";
        }
        public void SetAttribute(string attributeName, string value) {
            attributes[attributeName] = value;
        }
        public void SetAttribute(string attributeName, bool value) {
            SetAttribute(attributeName, value.ToString());
        }
        public void SetAttribute(string attributeName, int value) {
            SetAttribute(attributeName, value.ToString(CultureInfo.InvariantCulture));
        }
        public int GetAttributeIntValue(string attributeName) {
            int value;
            int.TryParse(GetAttributeValue(attributeName), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }
        public bool GetAttributeBoolValue(string attributeName, bool defaultValue) {
            bool value;
            return bool.TryParse(GetAttributeValue(attributeName), out value) ? value : defaultValue;
        }
        public T GetAttributeEnumValue<T>(string attributeName, T defaultValue) where T : struct {
            T value;
            return Enum.TryParse(GetAttributeValue(attributeName), out value) ? value : defaultValue;
        }
        public void AddChildNode(DictionaryNode node) {
            node.parent = this;
            childNodes.Add(node);
        }
        public void RemoveChildNode(DictionaryNode node) {
            if(childNodes.Remove(node)) {
                node.parent = null;
            }
        }
        /// <summary>
        /// The first child named nodeName whose attribute has the value; a null attributeName takes
        /// the first child of that name. Null when none.
        /// </summary>
        public DictionaryNode FindChildNode(string nodeName, string attributeName, string attributeValue) {
            foreach(DictionaryNode node in childNodes) {
                if(node.Name == nodeName && (attributeName == null || node.GetAttributeValue(attributeName) == attributeValue)) {
                    return node;
                }
            }
            return null;
        }
        /// <summary>
        /// Follows a path such as "A/B[@ID='x']" from this node; null when a step finds nothing.
        /// </summary>
        public DictionaryNode GetChildNodeByPath(string path) {
            DictionaryNode node = this;
            foreach(string step in path.Split('/')) {
                Match match = Regex.Match(step, @"^([^\[]+)(?:\[@([^=]+)='([^']*)'\])?$");
                if(!match.Success) {
                    return null;
                }
                node = node.FindChildNode(match.Groups[1].Value, match.Groups[2].Success ? match.Groups[2].Value : null, match.Groups[3].Value);
                if(node == null) {
                    return null;
                }
            }
            return node;
        }
    }
    public class Dictionary {
        private readonly DictionaryNode rootNode;
        public Dictionary(DictionaryNode rootNode) {
            this.rootNode = rootNode;
            rootNode.dictionary = this;
        }
        public DictionaryNode RootNode {
            get { return rootNode; }
        }
    }
    public class Schema {
        private readonly DictionaryNode rootNode;
        public Schema(DictionaryNode rootNode) {
            this.rootNode = rootNode;
        }
        public DictionaryNode RootNode {
            get { return rootNode; }
        }
    }
}
namespace DevExpress.ExpressApp.Core.DictionaryHelpers {
    public class DictionaryXmlReader {
        /// <summary>
        /// Reads the document element, its attributes and its child elements into nodes.
        /// </summary>
        public DictionaryNode ReadFromString(string xml) {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return ReadNode(document.DocumentElement);
        }
        private static DictionaryNode ReadNode(XmlElement element) {
            DictionaryNode node = new DictionaryNode(element.Name);
            foreach(XmlAttribute attribute in element.Attributes) {
                node.SetAttribute(attribute.Name, attribute.Value);
            }
            foreach(XmlNode child in element.ChildNodes) {
                if(child is XmlElement) {
                    node.AddChildNode(ReadNode((XmlElement)child));
                }
            }
            return node;
        }
    }
}
