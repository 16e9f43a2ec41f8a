/*
 * Builds the completion status line from the document's position count plus, depending on a
 * Parametry flag, either its completion percentage or its count of completed positions; for
 * example, 12 positions at 50 percent give "Pozycji:12  Skompletowano 50 %".
 */
using Klient.Klasy;

namespace Klient.ViewModel.Completion
{
    internal class CompletionProcessInfo
    {
        private Dokument _document;

        public CompletionProcessInfo(Dokument document)
        {
            _document = document;
        }

        public string Get()
        {
            return string.Format(_CompletionStateInfo, GetPositionsQuantity(), GetInfoAboutAlreadyCompleted());
        }

        private string GetPositionsQuantity()
        {
            return _document.IlePozycji.ToString();
        }

        private string GetInfoAboutAlreadyCompleted()
        {
            string info = string.Empty;
            // With the flag off, 5 completed positions show as "5 sztuk".
            if (Parametry.KompletacjaCzyInfoOSkompletowaniuPozycjiWgProcent)
            {
                info = _document.ProcentSkompletowania().ToString() + " %";
            }
            else
            {
                info = _document.IloscSkompletowanychPozycji().ToString() + " sztuk";
            }
            return info;
        }

        private readonly string _CompletionStateInfo = "Pozycji:{0}  Skompletowano {1}";
    }
}
