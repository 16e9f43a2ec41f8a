/*
 * Creates the target document on the basis of a ZD and overrides the quantities of the positions
 * listed in the message. It then saves the document, records its full number and closes both
 * documents. Lines not listed in the message keep the quantity already on the target.
 */
using System.Collections.Generic;
using InsERT;
using PriraTro.Database.Model;

namespace PriraTro.Subiekt.DocumentTypes.ZDs
{
    class RealiseZdAsPz
    {
        InsERT.SuDokument _relatedZDDocument;
        InsERT.SuDokument _targetDocument;
        List<Position> _completedPositions;

        public string CreatedDocumentNumber { get; set; }

        public RealiseZdAsPz(InsERT.SuDokument relatedZdDocument, InsERT.SuDokument targetDocument, List<Position> completedPositions)
        {
            _relatedZDDocument = relatedZdDocument;
            _targetDocument = targetDocument;
            _completedPositions = completedPositions;
            CreatedDocumentNumber = string.Empty;
        }

        public void Execute()
        {
            // The source link is set and NaPodstawie is called before the positions are read, so
            // the loop sees the positions that exist after NaPodstawie.
            _targetDocument.DoDokumentuNumerPelny = _relatedZDDocument.NumerPelny;
            _targetDocument.NaPodstawie(_relatedZDDocument.Identyfikator);

            InsERT.SuPozycje documentPositions = _targetDocument.Pozycje;

            foreach (Position completedPotision in _completedPositions)
            {
                foreach (InsERT.SuPozycja documentPosition in documentPositions)
                {
                    if ((int)documentPosition.Lp == completedPotision.NumberOnDocument)
                    {
                        documentPosition.IloscJm = completedPotision.Quantity;
                    }
                }
            }

            _targetDocument.Zapisz();
            // The number is read after Zapisz and before Zamknij, while the document is still
            // open.
            CreatedDocumentNumber = _targetDocument.NumerPelny.ToString();
            _targetDocument.Zamknij();
            _relatedZDDocument.Zamknij();
        }
    }
}
