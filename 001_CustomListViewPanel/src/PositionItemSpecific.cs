using CustomListViewPanelViewPanel.Properties;
using System.Windows.Forms;

namespace CustomListViewPanel
{
    internal partial class PositionItemSpecific : UserControl, IPositionItem
    {
       
    }
}
