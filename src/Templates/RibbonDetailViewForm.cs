using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.ExpressApp.NodeWrappers;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers;

namespace DevExpress.ExpressApp.RibbonUI.Win.Templates {
    /// <summary>
    /// Ribbon form of a view window: the ribbon built from its Template node above a view area. It
    /// hands the host one action container for each action category of the model, all sharing the
    /// ribbon's registrator.
    /// </summary>
    public class RibbonDetailViewForm : RibbonForm, IFrameTemplate {
        private RibbonControl ribbon = new RibbonControl();
        private Panel viewSitePanel = new Panel();
        private List<IActionContainer> containers = new List<IActionContainer>();
        public RibbonDetailViewForm(TemplateInfoNodeWrapper templateInfo) {
            viewSitePanel.Dock = DockStyle.Fill;
            Controls.Add(viewSitePanel);
            Controls.Add(ribbon);
            RibbonActionRegistrator actionRegistrator = new RibbonActionRegistrator(ribbon, templateInfo);
            List<string> categories = new List<string>();
            foreach(ActionNodeWrapper action in new ApplicationNodeWrapper(templateInfo.Node.Dictionary).ActionDesign.Actions.List) {
                if(!categories.Contains(action.Category)) {
                    categories.Add(action.Category);
                    containers.Add(new RibbonActionContainer(actionRegistrator, action.Category));
                }
            }
        }
        public RibbonControl Ribbon {
            get { return ribbon; }
        }
        public ICollection<IActionContainer> GetContainers() {
            return containers;
        }
    }
}
