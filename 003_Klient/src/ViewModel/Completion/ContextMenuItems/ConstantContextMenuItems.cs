/*
 * Creates new Windows Forms menu items to end, to separate and to realise a document, and wires
 * the given click handler; each call returns a fresh item.
 */
using System;
using System.Windows.Forms;

namespace Klient.ViewModel.Completion.ContextMenuItems
{
	internal class ConstantContextMenuItems
	{
		public ConstantContextMenuItems()
		{
		}
		
		public MenuItem GetExitItem( EventHandler itemClick )
		{
			MenuItem menuItem = new MenuItem();
			menuItem.Text = "Zakończ";
			menuItem.Click += itemClick;
			return menuItem;
		}
		
		public MenuItem GetSeparatorItem()
		{
			MenuItem menuItem = new MenuItem();
			// A MenuItem whose Text is a single hyphen is drawn as a separator line.
			menuItem.Text = "-";
			return menuItem;
		}
		
		public MenuItem GetRealisationDocumentItem( EventHandler itemClick, bool enabled )
		{
			MenuItem menuItem = new MenuItem();
			menuItem.Text = "Realizuj dokument";
			menuItem.Click += itemClick;
			menuItem.Enabled = enabled;
			return menuItem;
		}
	}
}
