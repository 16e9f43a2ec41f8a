/*
 * Handles the ZD document type. For a target type of gtaSubiektDokumentPZ, RealiseAs creates a new
 * document based on the ZD named by Number and sets the message quantities on matching positions.
 * Update writes those quantities into the ZD itself and saves it. Any other target type is ignored
 * without error, and CreatedDocumentNumber stays empty.
 */
using PriraTro.Database.Model;
using PriraTro.Subiekt.DocumentTypes.ZDs;

namespace PriraTro.Subiekt.DocumentTypes
{
    class ZD : SubiektGTDocument
    {
        public ZD(KomunikatClass communique, InsERT.Subiekt subiektInstance) : base(communique, subiektInstance) { }

        public override void RealiseAs(int targetDocumentTypeId, int targetWarehouseId)
        {
            InsERT.SubiektDokumentEnum subiektDocumentType = SelectSubiektDocumentTypeById(targetDocumentTypeId);

            switch (subiektDocumentType)
            {
                case InsERT.SubiektDokumentEnum.gtaSubiektDokumentPZ:
                    {
                        RealiseZdAsPz(subiektDocumentType);
                    }
                    break;
                default: break;
            }
        }

        private void RealiseZdAsPz(InsERT.SubiektDokumentEnum subiektDocumentType)
        {
            InsERT.SuDokument relatedZDDocument = LoadAndGetDocumentByNumber(Number);
            // The ZD is loaded before the new target document is added, and both are handed to
            // RealiseZdAsPz, which closes them.
            InsERT.SuDokument targetDocument = AddDocumentAndGetByTypeId(subiektDocumentType);

            RealiseZdAsPz realiseZdAsPz
                = new RealiseZdAsPz(relatedZDDocument, targetDocument, Positions);
            realiseZdAsPz.Execute();

            CreatedDocumentNumber = realiseZdAsPz.CreatedDocumentNumber;
        }

        public override void Update()
        {
            InsERT.SuDokument document = LoadAndGetDocumentByNumber(Number);
            InsERT.SuPozycje documentPositions = document.Pozycje;

            foreach (PriraTro.Database.Model.Position positionForUpdate in Positions)
            {
                foreach (InsERT.SuPozycja documentPosition in documentPositions)
                {
                    if ((int)documentPosition.Lp == positionForUpdate.NumberOnDocument)
                    {
                        documentPosition.IloscJm = positionForUpdate.Quantity;
                    }
                }
            }

            // Each call saves and closes the document, so every Update loads it again by Number.
            document.Zapisz();
            document.Zamknij();
        }
    }
}
