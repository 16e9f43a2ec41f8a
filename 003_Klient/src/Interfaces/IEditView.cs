/*
 * What a view model needs from an editing window: show a message, as an error or not, and close.
 */
namespace Klient.Interfaces
{
    public interface IEditView
    {
        void DisplayInfo(string message, bool isError);
        void CloseWindow();
    }
}
