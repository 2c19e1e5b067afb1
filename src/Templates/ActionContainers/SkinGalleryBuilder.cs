/*
 * Presents a single-choice action as a ribbon gallery and keeps the two in step both ways. Each
 * choice item becomes an entry whose value is the item itself, and a change of the action's
 * selected item re-checks the entries. A click on an entry executes the action with that item. The
 * builder keeps one action and one gallery in its fields, so each CreateRibbonItem call replaces
 * the pair that the handlers work on.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.RibbonUI.Win.Templates.ActionContainers {
    /// <summary>
    /// Shows a SingleChoiceAction as a gallery with one entry per choice item, the selected one
    /// checked. Choosing an entry executes the action with its item.
    /// </summary>
    public class SkinGalleryBuilder : IRibbonItemBuilder {
        private SingleChoiceAction singleChoiceAction;
        private RibbonGalleryBarItem galleryItem;
        public BarItem CreateRibbonItem(ActionBase action, ItemInfoNodeWrapper itemInfo, BarManager barManager) {
            Guard.ArgumentIs(typeof(SingleChoiceAction), action, "action");
            singleChoiceAction = (SingleChoiceAction)action;
            galleryItem = new RibbonGalleryBarItem();
            galleryItem.Caption = singleChoiceAction.Caption;
            foreach(ChoiceActionItem choiceActionItem in singleChoiceAction.Items) {
                galleryItem.Items.Add(new GalleryItem(choiceActionItem.Caption, choiceActionItem));
            }
            // Entries are made only here, so choice items added to the action afterwards get no
            // entry.
            UpdateCheckedItem();
            singleChoiceAction.SelectedItemChanged += new EventHandler(singleChoiceAction_SelectedItemChanged);
            galleryItem.GalleryItemClick += new EventHandler<GalleryItemClickEventArgs>(galleryItem_GalleryItemClick);
            return galleryItem;
        }
        private void UpdateCheckedItem() {
            foreach(GalleryItem item in galleryItem.Items) {
                // Compared by reference; with no selected item, no entry is checked.
                item.Checked = item.Value == singleChoiceAction.SelectedItem;
            }
        }
        private void singleChoiceAction_SelectedItemChanged(object sender, EventArgs e) {
            UpdateCheckedItem();
        }
        private void galleryItem_GalleryItemClick(object sender, GalleryItemClickEventArgs e) {
            singleChoiceAction.DoExecute((ChoiceActionItem)e.Item.Value);
        }
    }
}
