/*
 * Builds the default ribbon layout for the application model and fills it with actions that the
 * layout does not place by ID. Generate parses a built-in XML description of two templates into a
 * node tree, attaches it under the model's root node, and then runs the rest passes on each
 * template. For one template, the first pass appends actions to page groups whose RestCategories
 * name the action's category. When GenerateRestActionItems is on, a second pass puts remaining
 * actions from the template's allowed categories into a catch-all page, and drops that page again
 * if it stays empty. Both passes skip actions that the template reports through HasAction.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.NodeWrappers;
using DevExpress.ExpressApp.Core.DictionaryHelpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;

namespace DevExpress.ExpressApp.RibbonUI.Win {
    /// <summary>
    /// Instance is a settable static, so a subclass that overrides the virtual members (the XML,
    /// the category lists or the per-template loop) can replace the generator that callers reach
    /// through Instance.
    /// </summary>
    public class RibbonInfoGenerator {
        /// <summary>
        /// Starts true. When false, GenerateTemplateRestActionItems runs only the RestCategories
        /// pass and never creates the catch-all page.
        /// </summary>
        private bool generateRestActionItems = true;
        private static RibbonInfoGenerator instance = new RibbonInfoGenerator();
        /// <summary>
        /// Must match the PageCategory ID in GetDefaultInfoString, because the catch-all page is
        /// added to the category found under this ID.
        /// </summary>
        public const string DefaultPageCategoryId = "Default";
        public const string DefaultPageId = "Default";
        public static RibbonInfoGenerator Instance {
            get { return RibbonInfoGenerator.instance; }
            set { RibbonInfoGenerator.instance = value; }
        }
        public bool GenerateRestActionItems {
            get { return generateRestActionItems; }
            set { generateRestActionItems = value; }
        }
        /// <summary>
        /// Walks every page group of every page in every category. For each category in the group's
        /// semicolon-separated RestCategories, it appends every application action of that category
        /// that the template lacks. For example, the Objects group in ApplicationWindowContext has
        /// "RecordEdit;ObjectsCreation", so it is checked against two categories, and matching
        /// actions are added in action-list order. This pass does not consult
        /// GetTemplateCategories.
        /// </summary>
        private void GenerateTemplateRestActionItemsByPageGroupRestCategories(TemplateInfoNodeWrapper template) {
            // The wrapper is built over the dictionary that owns the template node, which is how
            // the model's action list is reached.
            ApplicationNodeWrapper application = new ApplicationNodeWrapper(template.Node.Dictionary);
            foreach(PageCategoryInfoNodeWrapper pageCategory in template.PageCategories) {
                foreach(PageInfoNodeWrapper page in pageCategory.Pages) {
                    foreach(PageGroupInfoNodeWrapper pageGroup in page.PageGroups) {
                        // Empty entries are dropped, so a group with an empty or missing
                        // RestCategories takes no action.
                        string[] restCategories = pageGroup.RestCategories.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach(string restCategory in restCategories) {
                            foreach(ActionNodeWrapper actionNodeWrapper in application.ActionDesign.Actions.List) {
                                // Category match is ordinal and case-sensitive string equality.
                                if(actionNodeWrapper.Category == restCategory && !template.HasAction(actionNodeWrapper.Id)) {
                                    AddActionItemToPageGroup(pageGroup, actionNodeWrapper);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds a page with RestPageId and one group with RestPageGroupId under the Default
        /// category, and fills the group through AddRestActions. If no item was added, the page
        /// node and its group are removed, so an unfruitful call leaves the template's node tree
        /// without the catch-all page.
        /// </summary>
        private void GenerateTemplateRestActionItemsIfTheyExist(TemplateInfoNodeWrapper template) {
            PageCategoryInfoNodeWrapper defaultPageCategory = template.FindPageCategory(DefaultPageCategoryId);
            PageInfoNodeWrapper miscellaneousPage = defaultPageCategory.AddPage(PageInfoNodeWrapper.RestPageId);
            // Int32.MaxValue orders this page after the built-in pages, whose indexes run from 0
            // to 3.
            miscellaneousPage.Index = Int32.MaxValue;
            PageGroupInfoNodeWrapper miscellaneousPageGroup = miscellaneousPage.AddPageGroup(PageGroupInfoNodeWrapper.RestPageGroupId);
            miscellaneousPageGroup.Index = 0;
            AddRestActions(template, miscellaneousPageGroup);
            if(miscellaneousPageGroup.Items.Count == 0) {
                defaultPageCategory.Node.RemoveChildNode(miscellaneousPage.Node);
            }
        }
        /// <summary>
        /// Chooses the allowed-category list by template ID. An ID other than the two built-in ones
        /// gets an empty array, so AddRestActions adds nothing and the catch-all page is removed
        /// again.
        /// </summary>
        private ICollection<string> GetTemplateCategories(string templateName) {
            switch(templateName) {
                case "ApplicationWindowContext": {
                        return GetApplicationWindowTemplateCategories();
                    }
                case "ViewContext": {
                        return GetViewTemplateCategories();
                    }
            }
            return new string[0];
        }
        /// <summary>
        /// The item gets only the action ID and the default ribbon style. Caption and image are not
        /// set here.
        /// </summary>
        private ItemInfoNodeWrapper AddActionItemToPageGroup(PageGroupInfoNodeWrapper pageGroup, ActionNodeWrapper actionNodeWrapper) {
            ItemInfoNodeWrapper item = pageGroup.AddItem();
            item.ActionId = actionNodeWrapper.Id;
            item.RibbonStyle = RibbonItemStyles.Default;
            return item;
        }
        /// <summary>
        /// An action lands in the catch-all group only when the template lacks its ID and its
        /// category is in the template's allowed list. A category that only a page group's
        /// RestCategories names, such as Close, never reaches this group.
        /// </summary>
        private void AddRestActions(TemplateInfoNodeWrapper template, PageGroupInfoNodeWrapper restPageGroup) {
            ApplicationNodeWrapper application = new ApplicationNodeWrapper(template.Node.Dictionary);
            ICollection<string> templateCategories = GetTemplateCategories(template.Id);
            foreach(ActionNodeWrapper actionNodeWrapper in application.ActionDesign.Actions.List) {
                if(!template.HasAction(actionNodeWrapper.Id) && templateCategories.Contains(actionNodeWrapper.Category)) {
                    AddActionItemToPageGroup(restPageGroup, actionNodeWrapper);
                }
            }
        }
        /// <summary>
        /// Returns the XML that DictionaryXmlReader turns into the RibbonTemplates node tree. Its
        /// template IDs must match the cases in GetTemplateCategories. Groups with a RestCategories
        /// attribute but no items, such as Search or OtherTools, exist only to receive actions in
        /// the first rest pass. ItemBuilderTypeName holds full type names, the form that
        /// CustomRibbonActionItem passes to ReflectionHelper.CreateObject.
        /// </summary>
        protected virtual string GetDefaultInfoString() {
            return @"
		<RibbonTemplates>
			<Template ID=""ApplicationWindowContext"">
				<QuickAccessToolbar />
				<PageCategory ID=""Default"" Index=""0"" Caption=""Default"">
					<Page ID=""Default"" Index=""0"" Caption=""Default"">
						<PageGroup ID=""NavigationHistory"" Index=""0"" Caption=""Navigation History"" RestCategories=""ViewsHistoryNavigation"">
							<Item ID=""Item1"" ActionID=""NavigateBack"" Index=""1"" />
							<Item ID=""Item2"" ActionID=""NavigateForward"" Index=""2"" />
						</PageGroup>
						<PageGroup ID=""Objects"" Index=""1"" Caption=""Objects"" RestCategories=""RecordEdit;ObjectsCreation"">
							<Item ID=""Item1"" ActionID=""New"" Index=""1""/>
							<Item ID=""Item2"" ActionID=""Save"" Index=""2"" RibbonStyle=""Default"" BeginGroup=""True""/>
							<Item ID=""Item3"" ActionID=""SaveAndClose"" Index=""3"" RibbonStyle=""Default""/>
							<Item ID=""Item4"" ActionID=""SaveAndNew"" Index=""4"" RibbonStyle=""Default""/>
							<Item ID=""Item5"" ActionID=""Cancel"" Index=""5"" BeginGroup=""True""/>
							<Item ID=""Item6"" ActionID=""Delete"" Index=""6"" BeginGroup=""True""/>
							<Item ID=""Item7"" ActionID=""Refresh"" Index=""7"" BeginGroup=""True""/>
						</PageGroup>
						<PageGroup ID=""Validation"" Index=""2"" Caption=""Validation"">
							<Item ID=""Item1"" ActionID=""ShowAllContexts"" Index=""1"" />
						</PageGroup>
						<PageGroup ID=""RecordsNavigation"" Index=""3"" Caption=""Records Navigation"" RestCategories=""RecordsNavigation"">
							<Item ID=""Item1"" ActionID=""PreviousObject"" Index=""1"" />
							<Item ID=""Item2"" ActionID=""NextObject"" Index=""2"" />
						</PageGroup>
						<PageGroup ID=""Filter"" Index=""4"" Caption=""Filter"" RestCategories=""Filter"">
							<Item ID=""Item1"" ActionID=""FullTextSearch"" Index=""1"" />
							<Item ID=""Item2"" ActionID=""SetFilter"" Index=""2"" />
						</PageGroup>
						<PageGroup ID=""Search"" Index=""5"" Caption=""Search"" RestCategories=""Search"">
						</PageGroup>
						<PageGroup ID=""View"" Index=""6"" Caption=""View"" RestCategories=""View"">
							<Item ID=""Item1"" ActionID=""ChangeVariant"" Index=""1"" />
						</PageGroup>
						<PageGroup ID=""Close"" Index=""7"" Caption=""Close"" RestCategories=""Close"">
							<Item ID=""Item1"" ActionID=""Close"" Index=""1"" />
						</PageGroup>
					</Page>
					<Page ID=""Tools"" Index=""1"" Caption=""Tools"">
						<PageGroup ID=""Print"" Index=""0"" Caption=""Print"" RestCategories=""Print"">
							<Item ID=""Item1"" ActionID=""Print"" Index=""1"" RibbonStyle=""Default"" />
							<Item ID=""Item2"" ActionID=""PrintSetup"" Index=""2"" RibbonStyle=""Default"" />
							<Item ID=""Item3"" ActionID=""PrintPreview"" Index=""3"" RibbonStyle=""Default"" />
						</PageGroup>
						<PageGroup ID=""Export"" Index=""1"" Caption=""Export"" RestCategories=""Export"">
							<Item ID=""Item1"" ActionID=""Export"" Index=""1"" />
						</PageGroup>
						<PageGroup ID=""Model"" Index=""2"" Caption=""Model"">
							<Item ID=""Item1"" ActionID=""EditModel"" Index=""1"" />
						</PageGroup>
						<PageGroup ID=""User"" Index=""3"" Caption=""User"">
							<Item ID=""Item1"" ActionID=""ChangePasswordByUser"" Index=""1"" />
						</PageGroup>
						<PageGroup ID=""Skin"" Index=""4"" Caption=""Skin"">
							<Item ID=""ChooseSkin"" ActionID=""ChooseSkin"" Index=""1"" ItemBuilderTypeName=""DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers.SkinGalleryBuilder"" />
						</PageGroup>
						<PageGroup ID=""OtherTools"" Index=""5"" Caption=""Other Tools"" RestCategories=""Tools"" />
						<PageGroup ID=""Settings"" Index=""6"" Caption=""Settings"" >
							<Item ID=""NavigationBar"" ActionID=""NavigationBar"" Index=""1"" ItemBuilderTypeName=""DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers.BarCheckItemBuilder"" RibbonStyle=""Large"" />
						</PageGroup>
						<PageGroup ID=""Exit"" Index=""7"" Caption=""Exit"" RestCategories=""Exit"">
							<Item ID=""Item1"" ActionID=""Exit"" Index=""1"" />
						</PageGroup>
					</Page>
					<Page ID=""Diagnostic"" Index=""2"" Caption=""Diagnostic"">
						<PageGroup ID=""Diagnostic"" Index=""0"" Caption=""Diagnostic"" RestCategories=""Diagnostic"" />
					</Page>
					<Page ID=""Help"" Index=""3"" Caption=""Help"">
						<PageGroup ID=""Help"" Index=""0"" Caption=""Help"" RestCategories=""Help"" >
							<Item ID=""About"" ActionID=""About Info"" Index=""1"" />
						</PageGroup>
					</Page>
				</PageCategory>
			</Template>
			<Template ID=""ViewContext"">
				<QuickAccessToolbar />
				<PageCategory ID=""Default"" Index=""0"" Caption=""Default"">
					<Page ID=""Default"" Index=""0"" Caption=""Default"">
						<PageGroup ID=""Objects"" Index=""0"" Caption=""Objects"" RestCategories=""RecordEdit;ObjectsCreation;View"">
							<Item ID=""Item1"" ActionID=""New"" Index=""1""/>
							<Item ID=""Item2"" ActionID=""Save"" Index=""2"" RibbonStyle=""Default"" BeginGroup=""True""/>
							<Item ID=""Item3"" ActionID=""SaveAndClose"" Index=""3"" RibbonStyle=""Default""/>
							<Item ID=""Item4"" ActionID=""SaveAndNew"" Index=""4"" RibbonStyle=""Default""/>
							<Item ID=""Item5"" ActionID=""Cancel"" Index=""6"" BeginGroup=""True""/>
							<Item ID=""Item6"" ActionID=""Delete"" Index=""7"" BeginGroup=""True""/>
							<Item ID=""Item7"" ActionID=""Refresh"" Index=""8"" BeginGroup=""True""/>
						</PageGroup>
						<PageGroup ID=""Print"" Index=""1"" Caption=""Print"" RestCategories=""Print""/>
						<PageGroup ID=""Export"" Index=""2"" Caption=""Export"" RestCategories=""Export""/>
						<PageGroup ID=""Validation"" Index=""3"" Caption=""Validation"">
							<Item ID=""Item1"" ActionID=""ShowAllContexts"" Index=""1"" />
						</PageGroup>
						<PageGroup ID=""RecordsNavigation"" Index=""4"" Caption=""Records Navigation"" RestCategories=""RecordsNavigation"">
							<Item ID=""Item1"" ActionID=""PreviousObject"" Index=""1"" />
							<Item ID=""Item2"" ActionID=""NextObject"" Index=""2"" />
						</PageGroup>
						<PageGroup ID=""Filter"" Index=""5"" Caption=""Filter"" RestCategories=""Filter"">
							<Item ID=""Item1"" ActionID=""FullTextSearch"" Index=""1"" />
						</PageGroup>
						<PageGroup ID=""Tools"" Index=""6"" Caption=""Tools"" RestCategories=""Tools""/>
						<PageGroup ID=""Close"" Index=""7"" Caption=""Close"" RestCategories=""Close"">
							<Item ID=""Item1"" ActionID=""Close"" Index=""1"" />
						</PageGroup>
					</Page>
					<Page ID=""Diagnostic"" Index=""2"" Caption=""Diagnostic"">
						<PageGroup ID=""Diagnostic"" Index=""0"" Caption=""Diagnostic"" RestCategories=""Diagnostic"" />
					</Page>
				</PageCategory>
			</Template>
		</RibbonTemplates>
		";
        }
        /// <summary>
        /// Override point for how templates are processed; the default handles each template in the
        /// tree in turn.
        /// </summary>
        protected virtual void GenerateRestActionItemsCore(RibbonTemplatesInfoNodeWrapper templates) {
            foreach(TemplateInfoNodeWrapper template in templates.Templates) {
                GenerateTemplateRestActionItems(template);
            }
        }
        /// <summary>
        /// Allowed categories for the ApplicationWindowContext catch-all page. This list is wider
        /// than the view list, adding for example About, Tools, File and Search.
        /// </summary>
        protected virtual ICollection<string> GetApplicationWindowTemplateCategories() {
            return new string[] { "RecordEdit", "About", "Tools", "File", "ObjectsCreation", "Print", "Export", "Exit", "RecordsNavigation", "ViewsHistoryNavigation", "FiltersSearch", "Filters", "Search", "View", "Options", "Diagnostic", "Unspecified" };
        }
        /// <summary>
        /// Allowed categories for the ViewContext catch-all page.
        /// </summary>
        protected virtual ICollection<string> GetViewTemplateCategories() {
            return new string[] { "RecordEdit", "ObjectsCreation", "Print", "Export", "Exit", "RecordsNavigation", "FiltersSearch", "Filters", "View", "Options", "Diagnostic", "Unspecified" };
        }
        /// <summary>
        /// The RestCategories pass runs before the catch-all pass, so an action whose category a
        /// page group names gets the first chance to appear in that group.
        /// </summary>
        public void GenerateTemplateRestActionItems(TemplateInfoNodeWrapper template) {
            GenerateTemplateRestActionItemsByPageGroupRestCategories(template);
            if(GenerateRestActionItems) {
                GenerateTemplateRestActionItemsIfTheyExist(template);
            }
        }
        /// <summary>
        /// The parsed templates are attached to the model root before the rest passes run. Those
        /// passes reach the action list through each template node's Dictionary.
        /// </summary>
        public virtual void Generate(Dictionary model) {
            RibbonTemplatesInfoNodeWrapper templates = new RibbonTemplatesInfoNodeWrapper(new DictionaryXmlReader().ReadFromString(GetDefaultInfoString()));
            model.RootNode.AddChildNode(templates.Node);
            GenerateRestActionItemsCore(templates);
        }
    }
}
