/*
 * Shared test helpers: SetUp builds a WinApplication with the ribbon module and the example
 * module, Model builds a bare model from action pairs through the XML reader, and Container and
 * FindItem read a frame template's ribbon containers. The assembly attribute makes xUnit run all
 * tests one at a time.
 */
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Core.DictionaryHelpers;
using DevExpress.ExpressApp.RibbonUI.Win;
using DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Win.Templates.ActionContainers.Items;
using RibbonExample;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RibbonUI.Tests {
    /// <summary>
    /// Joins the module as the example host does, and reads what a form's ribbon holds.
    /// </summary>
    static class Host {
        public static WinApplication SetUp() {
            WinApplication application = new WinApplication();
            application.Modules.Add(new RibbonUIWindowsFormsModule());
            application.Modules.Add(new ExampleModule());
            application.Setup();
            return application;
        }
        /// <summary>
        /// A model holding one action for each "ID:Category" pair.
        /// </summary>
        public static Dictionary Model(params string[] actions) {
            // Each pair is split at its colon, so "Spell:Tools" gives an Action with ID Spell and
            // Category Tools, and "Blank:" gives an empty Category; a pair with no colon throws on
            // the second index.
            string xml = string.Concat(actions.Select(action => string.Format("<Action ID='{0}' Category='{1}' />", action.Split(':')[0], action.Split(':')[1])));
            return new Dictionary(new DictionaryXmlReader().ReadFromString("<Application><ActionDesign><Actions>" + xml + "</Actions></ActionDesign></Application>"));
        }
        public static RibbonActionContainer Container(IFrameTemplate template, string containerId) {
            // Every container is cast, so the template must offer only ribbon containers; Single
            // throws when no container or more than one has the id.
            return template.GetContainers().Cast<RibbonActionContainer>().Single(container => container.ContainerId == containerId);
        }
        public static ItemBase FindItem(IFrameTemplate template, string actionId) {
            // Only the first container's registrator is searched; the result is null when no item
            // has the action, and SingleOrDefault throws when two do.
            return template.GetContainers().Cast<RibbonActionContainer>().First().ActionRegistrator.Items.SingleOrDefault(item => item.Action.Id == actionId);
        }
    }
}
