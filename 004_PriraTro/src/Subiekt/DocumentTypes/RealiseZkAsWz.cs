/*
 * Builds a target document from an existing related document with NaPodstawie, overwrites the
 * quantities of the copied lines with the completed amounts, then saves. Execute closes both
 * documents at the end, and afterwards CreatedDocumentNumber holds the full number of the saved
 * document.
 */
using InsERT;
using PriraTro.Database.Model;
using System.Collections.Generic;

namespace PriraTro.Subiekt.DocumentTypes
{
    class RealiseZkAsWz
    {
        private SuDokument _relatedZKDocument;
        private SuDokument _targetDocument;
        private List<Position> _completedPositions;

        public string CreatedDocumentNumber { get; set; }

        public RealiseZkAsWz(SuDokument relatedZKDocument, SuDokument targetDocument, 
            List<Position> completedPositions)
        {
            _relatedZKDocument = relatedZKDocument;
            _targetDocument = targetDocument;
            _completedPositions = completedPositions;
            CreatedDocumentNumber = string.Empty;
        }

        public void Execute()
        {
            _targetDocument.DoDokumentuNumerPelny = _relatedZKDocument.NumerPelny;
            _targetDocument.NaPodstawie(_relatedZKDocument.Identyfikator);
            SuPozycje positions = (SuPozycje)_targetDocument.Pozycje;

            foreach(Position completedPosition in _completedPositions)
            {
                foreach(SuPozycja position in positions)
                {
                    if((int)position.Lp == completedPosition.NumberOnDocument)
                    {
                        position.IloscJm = completedPosition.Quantity;
                    }
                }
            }
            _targetDocument.Zapisz();
            CreatedDocumentNumber = _targetDocument.NumerPelny.ToString();
            _targetDocument.Zamknij();
            _relatedZKDocument.Zamknij();
        }
    }
}
