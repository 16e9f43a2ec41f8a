using System.ComponentModel;
using System.Windows.Forms;

namespace Klient.Common
{
    /// <summary>
    /// Re-reads a view's data bindings to a property when its view model raises PropertyChanged for
    /// it. Mono's Windows Forms binds to plain objects through XxxChanged events only, so without this
    /// the controls keep the values they had when the bindings were made. Only the changed property
    /// is read again: reading a list's DataSource again puts its combo box back on the first item.
    /// </summary>
    public static class BindingRefresher
    {
        public static void Attach(Control view, INotifyPropertyChanged viewModel)
        {
            viewModel.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e) { Refresh(view, viewModel, e.PropertyName); };
            WriteSelections(view);
        }

        /// <summary>Mono never writes a combo box's SelectedItem back: it is written when the user picks an item.</summary>
        private static void WriteSelections(Control control)
        {
            foreach (Binding binding in control.DataBindings)
            {
                if (binding.PropertyName == "SelectedItem")
                {
                    Binding selection = binding;
                    ((ComboBox)control).SelectionChangeCommitted += delegate { selection.WriteValue(); };
                }
            }
            foreach (Control child in control.Controls)
            {
                WriteSelections(child);
            }
        }

        private static void Refresh(Control control, object viewModel, string property)
        {
            foreach (Binding binding in control.DataBindings)
            {
                if (binding.DataSource == viewModel && binding.BindingMemberInfo.BindingMember == property)
                {
                    binding.ReadValue();
                }
            }
            foreach (Control child in control.Controls)
            {
                Refresh(child, viewModel, property);
            }
        }
    }
}
