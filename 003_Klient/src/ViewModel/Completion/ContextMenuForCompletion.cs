/*
 * Builds the context menu for the completion screen and routes its clicks back to the view model.
 * The constructor creates the menu with a realise-document item, a separator and an exit item, in
 * that order, and Get returns it. Clicking realise calls InvokeRealiseDocumentEvent on the
 * CompletionMainViewModel given at construction. Clicking exit calls InvokeReturnEvent on it.
 */
using System;
using System.Windows.Forms;
using Klient.Klasy;
using Klient.ViewModel.Completion.Controller;
using Klient.ViewModel.Completion.ContextMenuItems;

namespace Klient.ViewModel.Completion
{
    class ContextMenuForCompletion
    {        
       #region Fields
        /// <summary>
        /// Passed unchanged to GetRealisationDocumentItem together with the click handler.
        /// </summary>
        private bool _documentCanBeRealise;
        /// <summary>
        /// Kept so the click handlers can raise its events after the constructor returns.
        /// </summary>
        private CompletionMainViewModel _completionMainViewModel;

        private ContextMenu _contextMenuForCompletion;
        /// <summary>
        /// Source of the prebuilt menu items; each instance has its own.
        /// </summary>
        private ConstantContextMenuItems constantContextMenuItems = new ConstantContextMenuItems();
        #endregion

        #region Costructor
        public ContextMenuForCompletion(bool documentCanBeRealise, 
                                        CompletionMainViewModel completionMainViewModel)
        {
            _documentCanBeRealise = documentCanBeRealise;
            _completionMainViewModel = completionMainViewModel;

            // The menu is complete when the constructor returns, so Get never yields null for a
            // constructed instance.
            CreateContextMenu();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns the same menu each call; it is built once and never rebuilt.
        /// </summary>
        public ContextMenu Get()
        {
            return _contextMenuForCompletion;
        }
        #endregion

        #region Private methods
        private void CreateContextMenu()
        {
            _contextMenuForCompletion = new ContextMenu();
            AddRealisationDocumentItem();
            AddSeparatorItem();
            AddExitItem();
        }

        private void AddRealisationDocumentItem()
        {
            MenuItem realisationDocumentItem = constantContextMenuItems.GetRealisationDocumentItem(
                                                    new EventHandler(RealisationItemClick), _documentCanBeRealise);
            AddItemToContextMenu(realisationDocumentItem);
        }
        private void RealisationItemClick(object sender, EventArgs e)
        {
            _completionMainViewModel.InvokeRealiseDocumentEvent();
        }
        private void AddSeparatorItem()
        {
            MenuItem separatorItem = constantContextMenuItems.GetSeparatorItem();
            AddItemToContextMenu(separatorItem);
        }
        private void AddExitItem()
        {
            MenuItem exitItem = constantContextMenuItems.GetExitItem(new EventHandler(ExitItemClick));
            AddItemToContextMenu(exitItem);
        }
        private void ExitItemClick(object sender, EventArgs e)
        {
            _completionMainViewModel.InvokeReturnEvent();
        }
        /// <summary>
        /// Appends any item, not just separators, at the end of the menu.
        /// </summary>
        private void AddItemToContextMenu(MenuItem separatorItem)
        {
            _contextMenuForCompletion.MenuItems.Add(separatorItem);
        }
        #endregion

    }
}
