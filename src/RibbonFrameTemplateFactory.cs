/*
 * Replaces the default form templates with ribbon forms. The application window gets a
 * RibbonMainForm and view frames get a RibbonDetailViewForm, each handed the model's Template node
 * that matches its template context.
 */
using DevExpress.ExpressApp.RibbonUI.Win.Templates;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Win.Templates;

namespace DevExpress.ExpressApp.RibbonUI.Win {

    public class RibbonFrameTemplateFactory : DefaultFrameTemplateFactory
    {
        private WinApplication application;
        protected TemplateInfoNodeWrapper GetTemplateInfo(TemplateContext templateContext)
        {
            // For a context whose Name is N the path reads RibbonTemplates/Template[@ID='N'], so
            // it picks the Template whose ID equals the context name.
            string path = string.Format("{0}/{1}[@ID='{2}']", RibbonTemplatesInfoNodeWrapper.NodeName, TemplateInfoNodeWrapper.NodeName, templateContext.Name);
            return new TemplateInfoNodeWrapper(application.Model.RootNode.GetChildNodeByPath(path));
        }
        protected override IFrameTemplate CreateApplicationWindowTemplate()
        {
            return new RibbonMainForm(GetTemplateInfo(TemplateContext.ApplicationWindow));
        }
        protected override IFrameTemplate CreateViewTemplate()
        {
            return new RibbonDetailViewForm(GetTemplateInfo(TemplateContext.View));
        }
        public RibbonFrameTemplateFactory(WinApplication application)
        {
            // Needed because GetTemplateInfo reads the application's Model each time a form is
            // created.
            Guard.ArgumentNotNull(application, "application");
            this.application = application;
        }
    }
}
