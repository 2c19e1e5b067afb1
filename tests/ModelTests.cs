/*
 * Checks the ribbon part of the model: RibbonInfoGenerator writes templates, page categories,
 * pages, page groups and items under the node named by RibbonTemplatesInfoNodeWrapper.NodeName,
 * and the tests read that tree back through the wrappers. A model comes either from Host.SetUp,
 * with both modules joined, or from Host.Model with a chosen action list, after which Generate is
 * called directly. Other tests build wrappers on nodes of their own to check item ids, action
 * lookup, default values and the schema. The last test checks that the ribbon factory builds each
 * form from its own template.
 */
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.RibbonUI.Win;
using DevExpress.ExpressApp.RibbonUI.Win.Templates;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using Xunit;

namespace RibbonUI.Tests {
    public class ModelTests {
        /// <summary>
        /// Goes from the model root to the ribbon node by path, then to the template with the given
        /// id.
        /// </summary>
        private static TemplateInfoNodeWrapper Template(Dictionary model, string templateId) {
            return new RibbonTemplatesInfoNodeWrapper(model.RootNode.GetChildNodeByPath(RibbonTemplatesInfoNodeWrapper.NodeName)).FindTemplate(templateId);
        }
        /// <summary>
        /// The ids come in the items' stored order, so comparing the array also checks the order.
        /// </summary>
        private static string[] ActionIds(PageGroupInfoNodeWrapper pageGroup) {
            return pageGroup.Items.Select(item => item.ActionId).ToArray();
        }
        [Fact]
        public void SetupGeneratesBothTemplatesAndPlacesTheRestActions() {
            Dictionary model = Host.SetUp().Model;
            RibbonTemplatesInfoNodeWrapper templates = new RibbonTemplatesInfoNodeWrapper(model.RootNode.GetChildNodeByPath(RibbonTemplatesInfoNodeWrapper.NodeName));
            // Both templates, for the main window and for views, are expected, and in this order.
            Assert.Equal(new[] { "ApplicationWindowContext", "ViewContext" }, templates.Templates.Select(template => template.Id));
            PageCategoryInfoNodeWrapper defaultCategory = Template(model, "ApplicationWindowContext").FindPageCategory("Default");
            Assert.Equal(new[] { "CheckSpelling" }, ActionIds(defaultCategory.FindPage("Tools").FindPageGroup("OtherTools")));
            // The page with the largest Index comes last, so this checks that the Miscellaneous
            // page is placed after every other page of the Default category, not only that it
            // exists.
            PageInfoNodeWrapper miscellaneousPage = defaultCategory.Pages.OrderBy(page => page.Index).Last();
            Assert.Equal("Miscellaneous", miscellaneousPage.Id);
            // ShowLog is expected in the Miscellaneous group of that page rather than in a named
            // group such as OtherTools.
            Assert.Equal(new[] { "ShowLog" }, ActionIds(miscellaneousPage.FindPageGroup("Miscellaneous")));
        }
        [Fact]
        public void ActionsGoByRestCategoriesThenTheTemplateCategoriesElseStayOff() {
            // One action per case: a Tools category, an Options category, a Reports category and,
            // written as "Blank:", an empty category.
            Dictionary model = Host.Model("Spell:Tools", "Configure:Options", "Report:Reports", "Blank:");
            new RibbonInfoGenerator().Generate(model);
            TemplateInfoNodeWrapper template = Template(model, "ApplicationWindowContext");
            PageCategoryInfoNodeWrapper defaultCategory = template.FindPageCategory("Default");
            // Of the four, only Spell is expected in OtherTools.
            Assert.Equal(new[] { "Spell" }, ActionIds(defaultCategory.FindPage("Tools").FindPageGroup("OtherTools")));
            // Configure is expected on the rest page; the next test shows it has no other place,
            // since turning rest items off leaves it out of the template.
            Assert.Equal(new[] { "Configure" }, ActionIds(defaultCategory.FindPage("Miscellaneous").FindPageGroup("Miscellaneous")));
            // Neither the Reports category nor an empty one gets an item anywhere in the template,
            // although rest items are on here.
            Assert.False(template.HasAction("Report"));
            Assert.False(template.HasAction("Blank"));
            // ShowAllContexts is not among the four model actions yet is expected in the
            // Validation group, so the template's fixed items are written whether or not the
            // action list holds them.
            Assert.Equal(new[] { "ShowAllContexts" }, ActionIds(defaultCategory.FindPage("Default").FindPageGroup("Validation")));
        }
        [Fact]
        public void NoMiscellaneousPageWhenNothingIsLeftOrRestItemsAreOff() {
            // With only Spell, which OtherTools takes, nothing is left over and no Miscellaneous
            // page is made.
            Dictionary model = Host.Model("Spell:Tools");
            new RibbonInfoGenerator().Generate(model);
            Assert.Null(Template(model, "ApplicationWindowContext").FindPageCategory("Default").FindPage("Miscellaneous"));
            model = Host.Model("Configure:Options");
            RibbonInfoGenerator generator = new RibbonInfoGenerator();
            // Set before Generate; with the default, Configure would go to the Miscellaneous page,
            // as the test above shows.
            generator.GenerateRestActionItems = false;
            generator.Generate(model);
            Assert.Null(Template(model, "ApplicationWindowContext").FindPageCategory("Default").FindPage("Miscellaneous"));
            // HasAction searches the whole template, so Configure has no item anywhere, not only
            // none on the rest page.
            Assert.False(Template(model, "ApplicationWindowContext").HasAction("Configure"));
        }
        [Fact]
        public void AddItemGivesAnIdThatNoItemOfTheGroupHolds() {
            // The parameterless constructor gives a wrapper over a node of its own, outside any
            // model, so the ids depend only on the items added here.
            PageGroupInfoNodeWrapper pageGroup = new PageGroupInfoNodeWrapper();
            ItemInfoNodeWrapper item1 = pageGroup.AddItem();
            pageGroup.AddItem();
            ItemInfoNodeWrapper item3 = pageGroup.AddItem();
            Assert.Equal("Item3", item3.Id);
            // Ids and Index both count from one: the third item is Item3 with Index 3.
            Assert.Equal(3, item3.Index);
            // Removing the first and third items leaves only Item2.
            pageGroup.Node.RemoveChildNode(item1.Node);
            pageGroup.Node.RemoveChildNode(item3.Node);
            // One item is left, so the count plus one would give Item2, which Item2 already holds;
            // the expected Item3 is an id that no remaining item has.
            Assert.Equal("Item3", pageGroup.AddItem().Id);
            // The surviving item stays ahead of the new one.
            Assert.Equal(new[] { "Item2", "Item3" }, pageGroup.Items.Select(item => item.Id));
        }
        [Fact]
        public void HasActionFindsAnItemAnywhereInTheTree() {
            TemplateInfoNodeWrapper template = new TemplateInfoNodeWrapper();
            Assert.False(template.HasAction("Save"));
            // The item sits under a category, a page and a group, so HasAction has to search every
            // level; an item for another action id does not count.
            template.AddPageCategory("Custom").AddPage("Page").AddPageGroup("Group").AddItem().ActionId = "Save";
            Assert.True(template.HasAction("Save"));
            Assert.False(template.HasAction("Delete"));
        }
        [Fact]
        public void MissingOrUnparsableValuesReadAsTheirDefaults() {
            ItemInfoNodeWrapper item = new ItemInfoNodeWrapper();
            PageCategoryInfoNodeWrapper pageCategory = new PageCategoryInfoNodeWrapper();
            Assert.Equal(RibbonItemStyles.Default, item.RibbonStyle);
            Assert.False(item.BeginGroup);
            Assert.Equal(KnownColor.White, pageCategory.Color);
            // None of these strings is a valid style, bool or KnownColor, and the getters are
            // expected to give the same defaults as for missing values.
            item.Node.SetAttribute(ItemInfoNodeWrapper.RibbonStyleAttributeName, "Huge");
            item.Node.SetAttribute(ItemInfoNodeWrapper.BeginGroupAttributeName, "yes");
            pageCategory.Node.SetAttribute(PageCategoryInfoNodeWrapper.ColorAttribute, "Sky");
            Assert.Equal(RibbonItemStyles.Default, item.RibbonStyle);
            Assert.False(item.BeginGroup);
            Assert.Equal(KnownColor.White, pageCategory.Color);
            // Valid values written through the setters read back unchanged.
            item.RibbonStyle = RibbonItemStyles.Large;
            pageCategory.Color = KnownColor.Red;
            Assert.Equal(RibbonItemStyles.Large, item.RibbonStyle);
            Assert.Equal(KnownColor.Red, pageCategory.Color);
        }
        [Fact]
        public void SchemaDeclaresEachNameThatTheWrappersUse() {
            DictionaryNode root = new RibbonUIWindowsFormsModule().GetSchema().RootNode;
            // Every node named Element or Attribute at any depth counts, by its Name attribute.
            string[] elements = Descendants(root).Where(node => node.Name == "Element").Select(node => node.GetAttributeValue("Name")).ToArray();
            string[] attributes = Descendants(root).Where(node => node.Name == "Attribute").Select(node => node.GetAttributeValue("Name")).ToArray();
            // Assert.Subset takes the superset first, so each node name the wrappers use must be
            // declared in the schema, while the schema may declare more.
            Assert.Subset(elements.ToHashSet(), new[] { RibbonTemplatesInfoNodeWrapper.NodeName, TemplateInfoNodeWrapper.NodeName, PageCategoryInfoNodeWrapper.NodeName,
                PageInfoNodeWrapper.NodeName, PageGroupInfoNodeWrapper.NodeName, ItemInfoNodeWrapper.NodeName }.ToHashSet());
            Assert.Subset(attributes.ToHashSet(), new[] { RibbonInfoNodeWrapperBase.IdAttribute, RibbonInfoNodeWrapperBase.CaptionAttribute, RibbonInfoNodeWrapperBase.IndexAttribute,
                PageCategoryInfoNodeWrapper.ColorAttribute, PageGroupInfoNodeWrapper.RestCategoriesAttribute, PageGroupInfoNodeWrapper.ImageNameAttribute,
                ItemInfoNodeWrapper.ActionIdAttributeName, ItemInfoNodeWrapper.RibbonStyleAttributeName, ItemInfoNodeWrapper.BeginGroupAttributeName,
                ItemInfoNodeWrapper.ItemBuilderTypeNameAttributeName }.ToHashSet());
        }
        /// <summary>
        /// Yields each node below the given one, parent before its children, without the given node
        /// itself.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<DictionaryNode> Descendants(DictionaryNode node) {
            return node.ChildNodes.SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }
        [Fact]
        public void SetupPutsTheRibbonFactoryThatMakesEachFormFromItsOwnTemplate() {
            WinApplication application = Host.SetUp();
            // Setup is expected to replace the frame template factory with the ribbon one.
            Assert.IsType<RibbonFrameTemplateFactory>(application.FrameTemplateFactory);
            RibbonMainForm mainForm = Assert.IsType<RibbonMainForm>(application.FrameTemplateFactory.CreateTemplate(TemplateContext.ApplicationWindow));
            RibbonDetailViewForm viewForm = Assert.IsType<RibbonDetailViewForm>(application.FrameTemplateFactory.CreateTemplate(TemplateContext.View));
            // The first page's first group differs between the two forms, which shows the main
            // form and the view form are built from different templates.
            Assert.Equal("Navigation History", ((RibbonPage)mainForm.Ribbon.Pages[0]).Groups[0].Text);
            Assert.Equal("Objects", ((RibbonPage)viewForm.Ribbon.Pages[0]).Groups[0].Text);
        }
    }
}
