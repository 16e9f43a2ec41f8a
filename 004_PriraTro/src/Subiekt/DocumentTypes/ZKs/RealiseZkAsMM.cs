/*
 * Builds a target document from an origin document by copying its sending warehouse, category,
 * subtitle and full number, taking the receiving warehouse from the constructor and adding each
 * origin position's product with quantity 0. Execute then writes the quantities of the completed
 * positions and marks the origin as partly or fully realised. It saves both documents, keeps the
 * target's full number in CreatedDocumentNumber and closes both, after which neither is used again
 * here.
 */
using InsERT;
using PriraTro.Database.Model;
using System;
using System.Collections.Generic;

namespace PriraTro.Subiekt.DocumentTypes.ZKs
{
    class RealiseZkAsMM
    {
        private SuDokument _relatedZKDocument;
        private SuDokument _targetDocument;
        private List<Position> _completedPositions;
        private int _targetWarehouseId;

        public string CreatedDocumentNumber { get; set; }

        public RealiseZkAsMM(SuDokument relatedZKDocument, SuDokument targetDocument, List<Position> completedPositions, int targetWarehouseId)
        {
            _relatedZKDocument = relatedZKDocument;
            _targetDocument = targetDocument;
            _completedPositions = completedPositions;
            CreatedDocumentNumber = String.Empty;
            _targetWarehouseId = targetWarehouseId;
        }

        public void Execute()
        {
            FillTargetDocumentBasedOnOrigin();

            foreach (Position position in _completedPositions)
            {
                foreach (SuPozycja targetPosition in _targetDocument.Pozycje)
                {
                    // A completed position is matched to target positions by Lp; one with no
                    // matching Lp is ignored, and target positions with no completed entry stay at
                    // 0.
                    if ((int)targetPosition.Lp == position.NumberOnDocument)
                    {
                        targetPosition.IloscJm = position.Quantity;
                    }
                }
            }
            // The status check runs after the quantities are set, so it compares the origin with
            // the final target.
            SetStatusToOriginDocument();
            _targetDocument.Zapisz();
            _relatedZKDocument.Zapisz();
            // Read after saving and before Zamknij closes the document.
            CreatedDocumentNumber = _targetDocument.NumerPelny.ToString();
            _targetDocument.Zamknij();
            _relatedZKDocument.Zamknij();
        }

        private void SetStatusToOriginDocument()
        {
            if (CheckingIfOriginDocumentIsNotComplettlyRealisedByTargetDocument(_relatedZKDocument, _targetDocument))
            {
                _relatedZKDocument.StatusDokumentu = SubiektDokumentStatusEnum.gtaDokumentStatusCzesciowo;
            }
            else
            {
                _relatedZKDocument.StatusDokumentu = SubiektDokumentStatusEnum.gtaDokumentStatusZrealizowane;
            }
        }

        private void FillTargetDocumentBasedOnOrigin()
        {
            _targetDocument.MagazynNadawczyId = _relatedZKDocument.MagazynNadawczyId;
            _targetDocument.MagazynOdbiorczyId = _targetWarehouseId;
            _targetDocument.KategoriaId = _relatedZKDocument.KategoriaId;
            _targetDocument.Podtytul = _relatedZKDocument.Podtytul;
            _targetDocument.DoDokumentuNumerPelny = _relatedZKDocument.NumerPelny;
            foreach (SuPozycja positionOnOriginDocument in _relatedZKDocument.Pozycje)
            {
                SuPozycja targetDocumentPosition = (SuPozycja)_targetDocument.Pozycje.Dodaj(positionOnOriginDocument.TowarSymbol);
                targetDocumentPosition.IloscJm = 0;
            }
        }

        private Boolean CheckingIfOriginDocumentIsNotComplettlyRealisedByTargetDocument(SuDokument documentOrigin, SuDokument documentCreatedBasedOnOrigin)
        {
            // True leads to the partly realised status, false to the fully realised one.
            return new CheckingIfOriginDocumentIsNotTotallyRealisedByTargetDocument().Execute(documentOrigin, documentCreatedBasedOnOrigin);
        }
    }
}
