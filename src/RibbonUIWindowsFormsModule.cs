/*
 * Registers the ribbon UI with a Windows Forms application. It fills the model with ribbon layout
 * data, swaps in a frame template factory that builds ribbon forms, and declares the model schema
 * that this data lives under. The schema's element and attribute names are the same strings the
 * node wrappers use as their NodeName and attribute constants, so a name changed in one place has
 * to change in the other.
 */
using System;
using DevExpress.Utils;
using System.Drawing;
using System.ComponentModel;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Core.DictionaryHelpers;
using DevExpress.ExpressApp.RibbonUI.Win.Templates;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.ExpressApp.RibbonUI.Win {

    [ToolboxTabName("DX.9.2: XAF Modules")]
    [ToolboxItem(true),
    ToolboxBitmap(typeof(RibbonUIWindowsFormsModule), "Resources.Toolbox_Module_RibbonUI.ico"),
    Description("Contains Windows Forms Templates that are based on the RibbonForm from the XtraBars library. Allows you to set the Ribbon UI for the main and detail forms."),
    Browsable(true), EditorBrowsable(EditorBrowsableState.Always), ToolboxItemFilter("Xaf.Platform.Win")
    ]
    public class RibbonUIWindowsFormsModule : ModuleBase {
        public override void UpdateModel(Dictionary model) {
            // Building the ribbon nodes is left to the shared RibbonInfoGenerator instance.
            RibbonInfoGenerator.Instance.Generate(model);
        }
        /// <summary>
        /// The application must be a WinApplication, or the casts throw InvalidCastException.
        /// Setting the factory here replaces whatever factory the application had.
        /// </summary>
        public override void Setup(XafApplication application) {
            base.Setup(application);
            ((WinApplication)application).FrameTemplateFactory = new RibbonFrameTemplateFactory((WinApplication)application);
        }
        /// <summary>
        /// Items take two shapes. QuickAccessToolbar items are keyed by ActionID, while PageGroup
        /// items are keyed by ID and carry ActionID as a required reference to an action under
        /// ActionDesign/Actions, so one action can appear in several groups under different IDs.
        /// Color and RibbonStyle take the names of their enums, matching how the wrappers store
        /// them.
        /// </summary>
        public override Schema GetSchema() {
            string schemaXml = @"<Element Name=""Application"">
					<Element Name=""RibbonTemplates"">
						<Element Name=""Template"" KeyAttribute=""ID"" DisplayAttribute=""ID"" Multiple=""True"">
							<Attribute Name=""ID"" Required=""True"" />
							<Element Name=""QuickAccessToolbar"" Multiple=""False"">
								<Element Name=""Item"" KeyAttribute=""ActionID"" DisplayAttribute=""ActionID"" Multiple=""True"">
									<Attribute Name=""ActionID"" Required=""True"" RefNodeName=""/Application/ActionDesign/Actions/*""/>
									<Attribute Name=""Index"" />
								</Element>
								<Element Name=""Group"" KeyAttribute=""GroupID"" DisplayAttribute=""GroupID"" Multiple=""True"">
									<Attribute Name=""GroupID"" Required=""True"" />
									<Attribute Name=""Index"" />
								</Element>
							</Element>
							<Element Name=""PageCategory"" KeyAttribute=""ID"" DisplayAttribute=""Caption"" Multiple=""True"">
								<Attribute Name=""ID"" Required=""True"" />
								<Attribute Name=""Index"" />
								<Attribute Name=""Color"" Choice=""{System.Drawing.KnownColor}""/>
								<Attribute Name=""Caption"" IsLocalized=""True"" />
								<Element Name=""Page"" KeyAttribute=""ID"" DisplayAttribute=""Caption"" Multiple=""True"">
									<Attribute Name=""ID"" Required=""True"" />
									<Attribute Name=""Index"" />
									<Attribute Name=""Caption"" IsLocalized=""True"" />
									<Element Name=""PageGroup"" KeyAttribute=""ID"" DisplayAttribute=""Caption"" Multiple=""True"">
										<Attribute Name=""ID"" Required=""True"" />
										<Attribute Name=""Index"" />
										<Attribute Name=""ImageName"" />
										<Attribute Name=""Caption"" IsLocalized=""True"" />
										<Attribute Name=""RestCategories"" />
										<Element Name=""Item"" KeyAttribute=""ID"" DisplayAttribute=""ActionID"" Multiple=""True"">
											<Attribute Name=""ID"" Required=""True"" />
											<Attribute Name=""ActionID"" Required=""True"" RefNodeName=""/Application/ActionDesign/Actions/*""/>
											<Attribute Name=""Index"" />
											<Attribute Name=""RibbonStyle"" Choice=""{DevExpress.XtraBars.Ribbon.RibbonItemStyles}""/>
											<Attribute Name=""BeginGroup"" />
											<Attribute Name=""ItemBuilderTypeName"" />
										</Element>
									</Element>
								</Element>
							</Element>
						</Element>
					</Element>
				</Element>";
            // The XML is parsed on each call into a node tree that becomes the schema.
            return new Schema(new DictionaryXmlReader().ReadFromString(schemaXml));
        }
    }
}
