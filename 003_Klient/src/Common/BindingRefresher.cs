using System.Collections.Generic;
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
            viewModel.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
            {
                foreach (Binding binding in Bindings(view))
                {
                    if (binding.DataSource == viewModel && binding.BindingMemberInfo.BindingMember == e.PropertyName)
                    {
                        binding.ReadValue();
                    }
                }
            };
            // Mono never writes a combo box's SelectedItem back: it is written when the user picks an item.
            foreach (Binding binding in Bindings(view))
            {
                if (binding.PropertyName == "SelectedItem")
                {
                    Binding selection = binding;
                    ((ComboBox)binding.Control).SelectionChangeCommitted += delegate { selection.WriteValue(); };
                }
            }
        }

        /// <summary>The bindings of the control and of all controls inside it.</summary>
        private static IEnumerable<Binding> Bindings(Control control)
        {
            foreach (Binding binding in control.DataBindings)
            {
                yield return binding;
            }
            foreach (Control child in control.Controls)
            {
                foreach (Binding binding in Bindings(child))
                {
                    yield return binding;
                }
            }
        }
    }
}
