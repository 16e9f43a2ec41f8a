/*
 * Builds, in code, the screen where a completed order is realised. Two drop-down lists bound to
 * DocumentRealisationViewModel choose the document type and the destination warehouse. The
 * warehouse list is enabled only when the view model allows it. Four buttons run the view model's
 * commands. BindingRefresher keeps the controls in step with the view model's PropertyChanged and
 * writes a picked item back to it. Besides the view model reference, the view keeps no state of
 * its own.
 */
using System.Drawing;
using System.Windows.Forms;
using Klient.Interfaces;
using Klient.ViewModel.Completion.DocumentRealisation;

namespace Klient.Okna.Completion
{
    /// <summary>
    /// Realisation of a completed order in Subiekt GT: as which document (and into which warehouse
    /// for MM), or only an update of the order.
    /// </summary>
    public class CompletionRealiseDocument : UserControl, IView
    {
        private readonly DocumentRealisationViewModel _viewModel;

        public CompletionRealiseDocument(DocumentRealisationViewModel viewModel)
        {
            _viewModel = viewModel;
            Size = new Size(240, 280);
            BackColor = Color.FromArgb(192, 224, 255);

            Controls.Add(new Label { Text = "Zrealizuj jako:", Bounds = new Rectangle(4, 6, 232, 16) });
            // DisplayMember shows each item's Name property, and DropDownList allows only picking
            // from the bound items, not typing.
            ComboBox documentTypes = new ComboBox { Bounds = new Rectangle(4, 24, 232, 22), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
            Controls.Add(documentTypes);
            documentTypes.DataBindings.Add("DataSource", _viewModel, "DocumentTypes");
            documentTypes.DataBindings.Add("SelectedItem", _viewModel, "DocumentType", true, DataSourceUpdateMode.OnPropertyChanged);

            Controls.Add(new Label { Text = "Magazyn docelowy:", Bounds = new Rectangle(4, 54, 232, 16) });
            ComboBox warehouses = new ComboBox { Bounds = new Rectangle(4, 72, 232, 22), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
            Controls.Add(warehouses);
            warehouses.DataBindings.Add("DataSource", _viewModel, "DestinationWarehouses");
            warehouses.DataBindings.Add("SelectedItem", _viewModel, "DestinationWarehouse", true, DataSourceUpdateMode.OnPropertyChanged);
            warehouses.DataBindings.Add("Enabled", _viewModel, "DestinationWarehousePropertyEnabled");

            // Attach must come after every binding is added. It walks the existing bindings once
            // to hook SelectionChangeCommitted, so a SelectedItem binding added later would never
            // be written back to the view model.
            Common.BindingRefresher.Attach(this, _viewModel);
            // Buttons are 32 high and placed 40 apart from 110 to 230, so the last one ends at
            // 262, inside the 280-high control.
            AddButton("Realizuj", 110, _viewModel.RealiseDocumentCommand);
            AddButton("Aktualizuj zamówienie", 150, _viewModel.UpdateDocumentCommand);
            AddButton("Wróć", 190, _viewModel.ReturnCommand);
            AddButton("Zakończ", 230, _viewModel.CloseCommand);
        }

        private void AddButton(string text, int top, ICommand command)
        {
            Button button = new Button { Text = text, Bounds = new Rectangle(20, top, 200, 32) };
            // Commands go through the view model's Execute, with null because no button passes a
            // parameter.
            button.Click += delegate { _viewModel.Execute(command, null); };
            Controls.Add(button);
        }

        public object GetBindingContext()
        {
            return _viewModel;
        }

        public void RefreshView()
        {
            // Refreshing only moves focus to the control; the bound values are kept current by
            // BindingRefresher.
            Focus();
        }
    }
}
