/*
 * Loads a source document and a document created from it, both by number, through the
 * InsERT.Subiekt instance. It reports whether their positions differ in completion, as judged by
 * CheckingIfOriginDocumentIsNotTotallyRealisedByTargetDocument. Failures do not throw: Execute
 * returns false and sets IsError and a Polish Error message containing the exception text. Callers
 * must read IsError to tell a real "no difference" from a failed check.
 */
using System;
using InsERT;

namespace PriraTro.Subiekt
{
    class CheckIfDocumentsHaveDifferentPostionsStates
    {
        private string _documentOriginNumber;
        private string _documentCreatedBasedOnOrigin;

        protected InsERT.Subiekt _subiektInstance;

        public bool IsError { get; set; }
        public string Error { get; set; }

        /// <summary>
        /// Only stores the arguments and clears the error state; nothing is loaded until Execute
        /// runs.
        /// </summary>
        public CheckIfDocumentsHaveDifferentPostionsStates(string documentOriginNumber, string documentCreatedBasedOnOrigin, InsERT.Subiekt subiektInstance)
        {
            _subiektInstance = subiektInstance;
            _documentOriginNumber = documentOriginNumber;
            _documentCreatedBasedOnOrigin = documentCreatedBasedOnOrigin;
            IsError = false;
            Error = string.Empty;
        }

        public bool Execute()
        {
            bool statusOfPositionsIsDifferent = false;

            try
            {
                SuDokument documentOrigin = (SuDokument)_subiektInstance.Dokumenty.Wczytaj(_documentOriginNumber);
                SuDokument documentCreatedBasedOnOrigin = (SuDokument)_subiektInstance.Dokumenty.Wczytaj(_documentCreatedBasedOnOrigin);

                if (CheckIfPositionsStatesAreDifferent(documentOrigin, documentCreatedBasedOnOrigin))
                {
                    statusOfPositionsIsDifferent = true;
                }

                // The documents are closed only after the comparison has returned.
                documentOrigin.Zamknij();
                documentCreatedBasedOnOrigin.Zamknij();
            }
            catch (Exception exception)
            {
                // Only the constructor resets IsError, so an instance reused after a failed run
                // still reports the earlier error.
                IsError = true;
                Error = string.Format("Błąd podczas sprawdzania, czy potrzebne jest zamówienie różnicowe:{0}.", exception.Message);
            }
            
            return statusOfPositionsIsDifferent;
        }

        private bool CheckIfPositionsStatesAreDifferent(SuDokument documentOrigin, SuDokument documentCreatedBasedOnOrigin)
        {
            // A new checker is created for each call. It receives the origin document first and
            // the derived document second, and its result is returned unchanged.
            var checkingIfOriginDocumentIsNotTotallyRealisedByTargetDocument = 
                new PriraTro.Subiekt.DocumentTypes.CheckingIfOriginDocumentIsNotTotallyRealisedByTargetDocument();

            return checkingIfOriginDocumentIsNotTotallyRealisedByTargetDocument.Execute(documentOrigin, documentCreatedBasedOnOrigin);
        }
    }
}
