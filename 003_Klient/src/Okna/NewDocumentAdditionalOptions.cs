/*
 * Collects the subtitle, category and receiver for a new document and hands them to a view model.
 * Both combos begin with a placeholder item with Id -1, which is selected at first, followed by
 * the view model's categories or users. The subtitle starts from the view model and, depending on
 * the configured default, can be filled from a constant text or follow the category or receiver
 * picked. OK copies the choices into the view model, raises AdditionalOptionsConfirmed and closes
 * with OK; Anuluj does neither.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Klient.BazaDanych.Models;
using Klient.Klasy;
using Klient.ViewModel;

namespace Klient.Okna
{
    /// <summary>
    /// Receives the view model after OK has filled in its Subtitle, CategoryId and UserId.
    /// </summary>
    public delegate void AdditionalOptionsConfirmedHandler(NewDocumentAdditionalOptionsViewModel viewModel);

    /// <summary>
    /// Extra options of a new document: subtitle, category and the user who receives it.
    /// </summary>
    public class NewDocumentAdditionalOptions : Form
    {
        private readonly NewDocumentAdditionalOptionsViewModel _viewModel;
        private readonly TextBox _textBoxSubtitle = new TextBox();
        private readonly ComboBox _comboBoxCategory = new ComboBox();
        private readonly ComboBox _comboBoxUser = new ComboBox();

        /// <summary>
        /// Raised only from OK, before the dialog result is set.
        /// </summary>
        public event AdditionalOptionsConfirmedHandler AdditionalOptionsConfirmed;

        public NewDocumentAdditionalOptions(NewDocumentAdditionalOptionsViewModel viewModel)
        {
            _viewModel = viewModel;
            Text = "Opcje dokumentu";
            ClientSize = new Size(240, 220);
            Okno.StanOkna(this);

            Controls.Add(new Label { Text = "Podtytuł:", Bounds = new Rectangle(8, 8, 224, 18) });
            _textBoxSubtitle.Bounds = new Rectangle(8, 28, 224, 22);
            _textBoxSubtitle.MaxLength = 40;
            _textBoxSubtitle.Text = viewModel.Subtitle;
            Controls.Add(new Label { Text = "Kategoria:", Bounds = new Rectangle(8, 58, 224, 18) });
            _comboBoxCategory.Bounds = new Rectangle(8, 78, 224, 22);
            _comboBoxCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBoxCategory.DisplayMember = "Name";
            // The placeholder's Id of -1 is what OK passes on when no category is chosen.
            _comboBoxCategory.Items.Add(new DocumentCategory { Id = -1, Name = "(brak)" });
            foreach (DocumentCategory category in viewModel.GetDocumentsCategories()) _comboBoxCategory.Items.Add(category);
            // Selecting index 0 before the change handlers are attached keeps these initial
            // selections from touching the subtitle.
            _comboBoxCategory.SelectedIndex = 0;
            Controls.Add(new Label { Text = "Odebrał:", Bounds = new Rectangle(8, 108, 224, 18) });
            _comboBoxUser.Bounds = new Rectangle(8, 128, 224, 22);
            _comboBoxUser.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBoxUser.DisplayMember = "SurnameName";
            _comboBoxUser.Items.Add(new User { Id = -1, Name = string.Empty, Surname = "(brak)" });
            foreach (User user in viewModel.GetUsers()) _comboBoxUser.Items.Add(user);
            _comboBoxUser.SelectedIndex = 0;

            // The subtitle starts as the settings say: typed in, a constant text, the category or the receiver.
            DocumentSubtitleDefaultText subtitleSource = new DocumentSubtitleDefaultsTexts().GetSearchingMethodFromInt(Parametry.DocumentSubtitleDefaultText);
            // The constant text is used only when the view model brought no subtitle.
            if (subtitleSource == DocumentSubtitleDefaultText.ConstantText && string.IsNullOrEmpty(_textBoxSubtitle.Text))
            {
                _textBoxSubtitle.Text = Parametry.DocumentSubtitleConstantText;
            }
            _comboBoxCategory.SelectedIndexChanged += delegate
            {
                // Choosing a real category replaces whatever subtitle was typed, while going back
                // to the placeholder leaves it as it is.
                if (subtitleSource == DocumentSubtitleDefaultText.Category && _comboBoxCategory.SelectedIndex > 0)
                    _textBoxSubtitle.Text = ((DocumentCategory)_comboBoxCategory.SelectedItem).Name;
            };
            _comboBoxUser.SelectedIndexChanged += delegate
            {
                // The same rule applies to the receiver, using the user's SurnameName.
                if (subtitleSource == DocumentSubtitleDefaultText.Receiver && _comboBoxUser.SelectedIndex > 0)
                    _textBoxSubtitle.Text = ((User)_comboBoxUser.SelectedItem).SurnameName;
            };

            Button buttonOk = new Button { Text = "OK", Bounds = new Rectangle(20, 170, 90, 30) };
            buttonOk.Click += buttonOk_Click;
            Button buttonAnuluj = new Button { Text = "Anuluj", Bounds = new Rectangle(130, 170, 90, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { _textBoxSubtitle, _comboBoxCategory, _comboBoxUser, buttonOk, buttonAnuluj });
            CancelButton = buttonAnuluj;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            _viewModel.Subtitle = _textBoxSubtitle.Text;
            // Every item is a DocumentCategory or a User, so the casts hold, and the placeholders
            // give -1.
            _viewModel.CategoryId = ((DocumentCategory)_comboBoxCategory.SelectedItem).Id;
            _viewModel.UserId = ((User)_comboBoxUser.SelectedItem).Id;
            // With no subscribers the event is skipped, and the dialog still closes with OK.
            if (AdditionalOptionsConfirmed != null)
            {
                AdditionalOptionsConfirmed(_viewModel);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
