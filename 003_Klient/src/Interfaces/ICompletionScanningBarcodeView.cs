/*
 * A view that lists positions: the view model fills it, chooses the fields shown and reads the
 * highlighted item.
 */
using System.Collections.Generic;
using CustomListViewPanel.ViewModel;

namespace Klient.Interfaces
{
    public interface ICompletionScanningBarcodeView : IView
    {
        object GetActiveItem();
        void FillPositions(List<object> positions);
        void SetProperties(List<PropertyToDisplay> properties);
    }
}
