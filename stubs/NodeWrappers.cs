// Stand-in for the host framework's model node wrappers: typed views over model nodes, and the
// model's action list under Application/ActionDesign/Actions. Only the members that the module calls.
using System;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.NodeWrappers {
    public class NodeWrapper {
        private readonly DictionaryNode node;
        public NodeWrapper(DictionaryNode node) {
            this.node = node;
        }
        public DictionaryNode Node {
            get { return node; }
        }
        /// <summary>
        /// A new wrapper of type T for each child named nodeName, in document order.
        /// </summary>
        protected IList<T> GetChildWrappers<T>(string nodeName) where T : NodeWrapper {
            List<T> wrappers = new List<T>();
            foreach(DictionaryNode child in node.ChildNodes) {
                if(child.Name == nodeName) {
                    wrappers.Add((T)Activator.CreateInstance(typeof(T), child));
                }
            }
            return wrappers;
        }
    }
    public class ApplicationNodeWrapper : NodeWrapper {
        public ApplicationNodeWrapper(Dictionary dictionary) : base(dictionary.RootNode) { }
        public ActionDesignNodeWrapper ActionDesign {
            get { return new ActionDesignNodeWrapper(Node.GetChildNodeByPath("ActionDesign")); }
        }
    }
    public class ActionDesignNodeWrapper : NodeWrapper {
        public ActionDesignNodeWrapper(DictionaryNode node) : base(node) { }
        public ActionsNodeWrapper Actions {
            get { return new ActionsNodeWrapper(Node.GetChildNodeByPath("Actions")); }
        }
    }
    public class ActionsNodeWrapper : NodeWrapper {
        public ActionsNodeWrapper(DictionaryNode node) : base(node) { }
        public IList<ActionNodeWrapper> List {
            get { return GetChildWrappers<ActionNodeWrapper>("Action"); }
        }
    }
    public class ActionNodeWrapper : NodeWrapper {
        public ActionNodeWrapper(DictionaryNode node) : base(node) { }
        public string Id {
            get { return Node.GetAttributeValue("ID"); }
        }
        public string Category {
            get { return Node.GetAttributeValue("Category"); }
        }
    }
}
