using CustomListViewPanelViewPanel.Properties;
using System.Windows.Forms;

namespace CustomListViewPanel
{
    public partial class PositionView : UserControl
    {

        
    }
}
