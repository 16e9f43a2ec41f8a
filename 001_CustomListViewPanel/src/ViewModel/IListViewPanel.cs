/*
 * View contract used by the view model: clear all rows, then add rows.
 */
namespace CustomListViewPanel.ViewModel
{
    public interface IListViewPanel
    {
        void ClearPositions();
        void AddItem(PositionView position);
    }
}
