/*
 * Saves edits from EditDocumentViewModel into an existing document. It validates the form, copies
 * the chosen values onto the document and passes the document to DocumentRepository.Update.
 * Nothing is copied or saved when validation fails, and the window closes only after a successful
 * update.
 */
using Klient.Interfaces;

namespace Klient.ViewModel.DocumentEdition
{
    public class EditDocumentCommand : ICommand
    {
        EditDocumentViewModel _viewModel;
        Klient.Klasy.Dokument _document;

        public EditDocumentCommand(EditDocumentViewModel viewModel, Klient.Klasy.Dokument document)
        {
            _viewModel = viewModel;
            _document = document;
        }

        #region ICommand Members

        public void Execute(object parameter)
        {
            if (PropertiesAreValidate())
            {
                AssignValues();
                UpdateDocument();
            }
        }
        #endregion

        private bool PropertiesAreValidate()
        {
            DocumentPropertiesValidation validation = new DocumentPropertiesValidation(_viewModel);
            return validation.Execute();
        }

        /// <summary>
        /// Each chosen value overwrites the document's field only when it is set, so a null choice
        /// leaves the document's existing value in place.
        /// </summary>
        private void AssignValues()
        {
            if (_viewModel.DocumentType != null)
            {
                _document.TypSubiekta = _viewModel.DocumentType.Id;
                _document.Typ = _viewModel.DocumentType.Name;
            }

            if (_viewModel.Warehouse != null)
            {
                _document.MagazynId = _viewModel.Warehouse.Id;
                _document.MagazynNazwa = _viewModel.Warehouse.Name;
            }

            if (_viewModel.DestinationWarehouse != null)
            {
                _document.DestinationWarehouseId = _viewModel.DestinationWarehouse.Id;
            }

            // A subtitle equal to the hint text counts as empty, so the placeholder is not saved
            // as real text. Example: an untouched field that still holds the hint stores
            // string.Empty.
            bool subtitleIsFilled = !string.IsNullOrEmpty(_viewModel.Subtitle) && _viewModel.Subtitle != _viewModel.SubtitleHintText;
            _document.Podtytul = subtitleIsFilled ? _viewModel.Subtitle : string.Empty;

            if (_viewModel.Category != null)
            {
                _document.CategoryId = _viewModel.Category.Id;
            }

            if (_viewModel.Receiver != null)
            {
                _document.ReceiverId = _viewModel.Receiver.Id;
            }

            if (_viewModel.Contractor != null)
            {
                _document.Kontrahent = _viewModel._contractor;
            }
        }

        private void UpdateDocument()
        {
            Klient.BazaDanych.Repositories.DocumentRepository repository = new Klient.BazaDanych.Repositories.DocumentRepository();
            repository.Update(_document);

            // On error the repository's message is shown and the window stays open. On success an
            // info message is shown and then the window closes.
            if (repository.IsError)
            {
                string message = string.Format("Wystąpił błąd podczas edycji dokumentu:\n{0}", repository.Error);
                _viewModel.DisplayInfo(message, true);
            }
            else
            {
                _viewModel.DisplayInfo("Pomyślnie edytowano dokument", false);
                _viewModel.CloseWindow();
            }
        }
    }
}
