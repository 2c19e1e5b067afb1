// Stand-in for the host framework's helpers: argument guards, a list of named flags, creating an
// object by type name over the loaded assemblies, and the toolbox tab attribute.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.ExpressApp.Utils {
    public static class Guard {
        public static void ArgumentNotNull(object value, string name) {
            if(value == null) {
                throw new ArgumentNullException(name);
            }
        }
        public static void ArgumentIs(Type type, object value, string name) {
            if(!type.IsInstanceOfType(value)) {
                throw new ArgumentException(string.Format("'{0}' is not a {1}", name, type.Name), name);
            }
        }
    }
    /// <summary>
    /// True while no item is set to false.
    /// </summary>
    public class BoolList {
        private readonly Dictionary<string, bool> items = new Dictionary<string, bool>();
        public void SetItemValue(string key, bool value) {
            items[key] = value;
        }
        public static implicit operator bool(BoolList list) {
            return !list.items.ContainsValue(false);
        }
    }
}
namespace DevExpress.Persistent.Base {
    public static class ReflectionHelper {
        /// <summary>
        /// A new instance of the first loaded type with this full name; null when none has it.
        /// </summary>
        public static object CreateObject(string typeName) {
            foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
                Type type = assembly.GetType(typeName);
                if(type != null) {
                    return Activator.CreateInstance(type);
                }
            }
            return null;
        }
    }
}
namespace DevExpress.Utils {
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolboxTabNameAttribute : Attribute {
        public ToolboxTabNameAttribute(string tabName) { }
    }
}
