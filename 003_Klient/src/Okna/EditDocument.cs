/*
 * Builds the header-editing form in code and binds every control to an EditDocumentViewModel,
 * which holds all the state; the form itself only lays out controls and shows dialogs. Controls
 * are stacked top-down as _top advances, so the order of the calls in the constructor is the order
 * on screen. The view model receives this form as its IEditView and calls back DisplayInfo and
 * CloseWindow. The contractor is not bound: it is picked in the Kontrahenci dialog, assigned to
 * the view model and copied to the label by hand.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Klient.BazaDanych.Models;
using Klient.Common;
using Klient.Interfaces;
using Klient.Klasy;
using Klient.ViewModel;

namespace Klient.Okna
{
    /// <summary>
    /// Edits the header of a local document through EditDocumentViewModel: type, warehouses,
    /// contractor, subtitle, category and receiver.
    /// </summary>
    public class EditDocument : Form, IEditView
    {
        private readonly EditDocumentViewModel _viewModel;
        private readonly Label _labelContractor = new Label();
        private readonly Button _buttonContractor = new Button();
        /// <summary>
        /// The y position of the next block. It grows by 42 per combo or text block and by 52 for
        /// the contractor block.
        /// </summary>
        private int _top = 4;

        public EditDocument(Dokument document, List<Warehouse> warehouses, IEnumerable<DocumentCategory> documentCategories,
            IEnumerable<User> users, List<DocumentType> documentTypes)
        {
            Text = "Parametry dokumentu";
            ClientSize = new Size(240, 320);
            AutoScroll = true;
            Okno.StanOkna(this);
            // The view model must exist before the controls are added, because every
            // DataBindings.Add below refers to it.
            _viewModel = new EditDocumentViewModel(this, document, warehouses, documentCategories, users, documentTypes);

            AddCombo("Typ dokumentu:", "DocumentTypes", "DocumentType", "Name", null);
            AddCombo("Magazyn:", "Warehouses", "Warehouse", "Name", null);
            AddCombo("Magazyn docelowy:", "DestinationWarehouses", "DestinationWarehouse", "Name", "DestinationWarehousePropertyEnabled");

            Controls.Add(new Label { Text = "Kontrahent:", Bounds = new Rectangle(4, _top, 230, 16) });
            _labelContractor.Bounds = new Rectangle(4, _top + 16, 170, 32);
            _buttonContractor.Text = "...";
            _buttonContractor.Bounds = new Rectangle(180, _top + 16, 52, 24);
            _buttonContractor.Click += buttonContractor_Click;
            // The contractor button is enabled or disabled by the view model, like the
            // destination-warehouse combo.
            _buttonContractor.DataBindings.Add("Enabled", _viewModel, "ContractorPropertyEnabled");
            Controls.Add(_labelContractor);
            Controls.Add(_buttonContractor);
            ShowContractor();
            _top += 52;

            Controls.Add(new Label { Text = "Podtytuł:", Bounds = new Rectangle(4, _top, 230, 16) });
            TextBox textBoxSubtitle = new TextBox { Bounds = new Rectangle(4, _top + 16, 230, 22), MaxLength = 40 };
            // OnPropertyChanged writes Subtitle on every keystroke, not only when the box loses
            // focus, and MaxLength caps typed input at 40 characters.
            textBoxSubtitle.DataBindings.Add("Text", _viewModel, "Subtitle", false, DataSourceUpdateMode.OnPropertyChanged);
            Controls.Add(textBoxSubtitle);
            _top += 42;

            AddCombo("Kategoria:", "Categories", "Category", "Name", null);
            AddCombo("Odebrał:", "Receivers", "Receiver", "SurnameName", null);

            BindingRefresher.Attach(this, _viewModel);
            Button buttonSave = new Button { Text = "Zapisz", Bounds = new Rectangle(20, _top + 4, 90, 28) };
            // Zapisz only runs the command and leaves the form open; the form closes with OK only
            // when the view model calls CloseWindow.
            buttonSave.Click += delegate { _viewModel.Execute(_viewModel.EditDocumentCommand, null); };
            Button buttonCancel = new Button { Text = "Anuluj", Bounds = new Rectangle(130, _top + 4, 90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(buttonSave);
            Controls.Add(buttonCancel);
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Adds a caption and a combo at _top. The list binding is added before the selection
        /// binding, and the selection is written to the view model as soon as it changes.
        /// </summary>
        private void AddCombo(string caption, string listProperty, string itemProperty, string displayMember, string enabledProperty)
        {
            Controls.Add(new Label { Text = caption, Bounds = new Rectangle(4, _top, 230, 16) });
            ComboBox comboBox = new ComboBox { Bounds = new Rectangle(4, _top + 16, 230, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(comboBox);
            comboBox.DisplayMember = displayMember;
            comboBox.DataBindings.Add("DataSource", _viewModel, listProperty);
            comboBox.DataBindings.Add("SelectedItem", _viewModel, itemProperty, true, DataSourceUpdateMode.OnPropertyChanged);
            if (enabledProperty != null)
            {
                comboBox.DataBindings.Add("Enabled", _viewModel, enabledProperty);
            }
            _top += 42;
        }

        private void ShowContractor()
        {
            // A null contractor shows an empty label rather than throwing.
            _labelContractor.Text = _viewModel.Contractor == null ? string.Empty : _viewModel.Contractor.InfoKrotkie;
        }

        private void buttonContractor_Click(object sender, EventArgs e)
        {
            using (Kontrahenci kontrahenci = new Kontrahenci())
            {
                // Only OK replaces the contractor; cancelling the dialog keeps the current one.
                if (kontrahenci.ShowDialog() == DialogResult.OK)
                {
                    _viewModel.Contractor = kontrahenci.Kontrahent;
                    ShowContractor();
                }
            }
        }

        public void DisplayInfo(string message, bool isError)
        {
            // isError picks both the caption and the icon.
            MessageBox.Show(message, isError ? "Błąd" : "Informacja", MessageBoxButtons.OK,
                isError ? MessageBoxIcon.Exclamation : MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public void CloseWindow()
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
