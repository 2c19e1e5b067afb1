/*
 * xUnit tests that build the ribbon templates from Host.SetUp and check which pages, groups and
 * item captions appear, and in what order. The first test inspects the main window. The second
 * clicks New to open a detail form, runs Save while capturing console output, and then clicks
 * Close. The third registers actions in a shuffled order and checks that the group's items still
 * come out in the layout's order. The Page, Group and Captions helpers find ribbon parts by their
 * visible caption text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.RibbonUI.Win.Templates;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Win;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Xunit;

namespace RibbonUI.Tests {
    public class RibbonTests {
        /// <summary>
        /// Single throws if no page, or more than one page, has this caption, so a renamed or
        /// duplicated page fails the test here.
        /// </summary>
        private static RibbonPage Page(RibbonDetailViewForm form, string caption) {
            return form.Ribbon.Pages.Cast<RibbonPage>().Single(page => page.Text == caption);
        }
        private static RibbonPageGroup Group(RibbonDetailViewForm form, string pageCaption, string groupCaption) {
            return Page(form, pageCaption).Groups.Cast<RibbonPageGroup>().Single(group => group.Text == groupCaption);
        }
        /// <summary>
        /// Captions come back in ItemLinks order, so each Equal check against this array also
        /// checks the item order within the group.
        /// </summary>
        private static string[] Captions(RibbonPageGroup group) {
            return group.ItemLinks.Select(link => link.Item.Caption).ToArray();
        }
        [Fact]
        public void MainWindowShowsTheLayoutWithTheHostActionsPlaced() {
            RibbonMainForm form = Assert.IsType<RibbonMainForm>(Host.SetUp().CreateWindow(TemplateContext.ApplicationWindow).Template);
            Assert.Equal(new[] { "Default", "Tools", "Diagnostic", "Help", "Miscellaneous" }, form.Ribbon.Pages.Cast<TabPage>().Select(page => page.Text));
            Assert.Equal(new[] { "Navigation History", "Objects", "Validation", "Records Navigation", "Filter", "Search", "View", "Close" },
                Page(form, "Default").Groups.Cast<Control>().Select(group => group.Text));
            Assert.Equal(new[] { "Print", "Export", "Model", "User", "Skin", "Other Tools", "Settings", "Exit" },
                Page(form, "Tools").Groups.Cast<Control>().Select(group => group.Text));
            Assert.Equal(new[] { "New" }, Captions(Group(form, "Default", "Objects")));
            Assert.Equal(new[] { "Export" }, Captions(Group(form, "Tools", "Export")));
            Assert.Equal(new[] { "ChooseSkin" }, Captions(Group(form, "Tools", "Skin")));
            Assert.Equal(new[] { "CheckSpelling" }, Captions(Group(form, "Tools", "Other Tools")));
            Assert.Equal(new[] { "ShowLog" }, Captions(Group(form, "Miscellaneous", "Miscellaneous")));
            // Single also checks that the Settings group holds exactly one link. Its Large ribbon
            // style is contrasted with the Default style of the Export item below.
            BarItemLink navigationBar = Group(form, "Tools", "Settings").ItemLinks.Single();
            Assert.Equal("NavigationBar", navigationBar.Item.Caption);
            Assert.Equal(RibbonItemStyles.Large, navigationBar.Item.RibbonStyle);
            Assert.Equal(RibbonItemStyles.Default, Group(form, "Tools", "Export").ItemLinks.Single().Item.RibbonStyle);
        }
        [Fact]
        public void NewOpensAViewWindowWhoseItemsRunTheirActions() {
            WinApplication application = Host.SetUp();
            IFrameTemplate mainForm = application.CreateWindow(TemplateContext.ApplicationWindow).Template;
            Host.FindItem(mainForm, "New").Control.PerformClick();
            // The form opened by clicking New is taken to be the last entry in
            // Application.OpenForms.
            RibbonDetailViewForm form = Assert.IsType<RibbonDetailViewForm>(Application.OpenForms.Cast<Form>().Last());
            Assert.Equal(new[] { "Save", "Delete" }, Captions(Group(form, "Default", "Objects")));
            Assert.Equal(new[] { "Close" }, Captions(Group(form, "Default", "Close")));
            // Console.Out is swapped for a StringWriter around the click so the Save action's
            // printed text can be captured. The finally block restores the original writer even if
            // the click throws.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try {
                Group(form, "Default", "Objects").ItemLinks[0].Item.PerformClick();
            } finally {
                Console.SetOut(console);
            }
            // The expected text is exactly one line, so a second write or a missing newline fails
            // the test.
            Assert.Equal("Save executed" + Environment.NewLine, output.ToString());
            Group(form, "Default", "Close").ItemLinks[0].Item.PerformClick();
            // Clicking the Close item is expected to dispose the detail form.
            Assert.True(form.IsDisposed);
        }
        [Fact]
        public void ItemsFollowTheLayoutWhateverTheOrderOfRegistration() {
            IFrameTemplate template = Host.SetUp().FrameTemplateFactory.CreateTemplate(TemplateContext.View);
            IActionContainer container = Host.Container(template, "RecordEdit");
            // The registration order deliberately differs from the layout order, and "Unplaced" is
            // an id that no group lists.
            foreach(string actionId in new[] { "Delete", "SaveAndClose", "Unplaced", "Save" }) {
                container.Register(new SimpleAction(null, actionId, "RecordEdit"));
            }
            RibbonPageGroup objects = Group((RibbonDetailViewForm)template, "Default", "Objects");
            Assert.Equal(new[] { "Save", "SaveAndClose", "Delete" }, Captions(objects));
            // BeginGroup is true on Save and Delete, so each starts a new visual segment, while
            // SaveAndClose joins Save's segment.
            Assert.Equal(new[] { true, false, true }, objects.ItemLinks.Select(link => link.BeginGroup));
            // An action missing from the layout gets no ribbon item at all, so FindItem returns
            // null.
            Assert.Null(Host.FindItem(template, "Unplaced"));
        }
    }
}
