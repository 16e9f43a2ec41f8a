using System.ComponentModel;
using System.Windows.Forms;

namespace Klient.Common
{
    /// <summary>
    /// Re-reads a view's data bindings when its view model raises PropertyChanged. Mono's Windows
    /// Forms binds to plain objects through XxxChanged events only, so without this the controls
    /// keep the values they had when the bindings were made.
    /// </summary>
    public static class BindingRefresher
    {
        public static void Attach(Control view, INotifyPropertyChanged viewModel)
        {
            viewModel.PropertyChanged += delegate { Refresh(view, viewModel); };
        }

        private static void Refresh(Control control, object viewModel)
        {
            foreach (Binding binding in control.DataBindings)
            {
                if (binding.DataSource == viewModel)
                {
                    binding.ReadValue();
                }
            }
            foreach (Control child in control.Controls)
            {
                Refresh(child, viewModel);
            }
        }
    }
}
