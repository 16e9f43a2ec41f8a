using System.Windows.Forms;
using Klient.ViewModel.Completion.Controller;

namespace Klient.ViewModel.Completion
{
    /// <summary>
    /// The window that hosts the completion process and shows its current view.
    /// </summary>
    public interface ICompletionProcessMainView
    {
        void SetViewModel(CompletionMainViewModel viewModel);
        void DisplayView(Control control);
        void DisplayInfo(string message, bool isError, bool useNewLayout);
        void CloseWindow();
        DialogResult DisplayQuery(string query);
    }
}
