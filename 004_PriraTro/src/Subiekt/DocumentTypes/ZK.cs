/*
 * Handles the ZK document type. RealiseAs maps the target type id: for MM it hands the target
 * warehouse id to RealiseZkAsMM, and for WZ it uses RealiseZkAsWz. Each path creates a new
 * document based on the ZK named by Number, using the message positions, and stores the new
 * document's number. Any other target type does nothing. Update writes the message quantities into
 * matching positions of the ZK itself and saves it.
 */
using PriraTro.Database.Model;
using PriraTro.Subiekt.DocumentTypes.ZKs;

namespace PriraTro.Subiekt.DocumentTypes
{
    class ZK : SubiektGTDocument
    {
        public ZK(KomunikatClass communique, InsERT.Subiekt subiektInstance) : base(communique, subiektInstance) { }

        public override void RealiseAs(int targetDocumentTypeId, int targetWarehouseId)
        {
            InsERT.SubiektDokumentEnum subiektDocumentType = SelectSubiektDocumentTypeById(targetDocumentTypeId);

            switch (subiektDocumentType)
            {
                // Only this branch uses targetWarehouseId.
                case InsERT.SubiektDokumentEnum.gtaSubiektDokumentMM:
                    {
                        RealiseZkAsMM(subiektDocumentType, targetWarehouseId);
                    }
                    break;
                case InsERT.SubiektDokumentEnum.gtaSubiektDokumentWZ:
                    {
                        RealiseZkAsWz(subiektDocumentType);
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Both realise paths first load the ZK by Number, then add a document of the mapped type,
        /// and pass the same Positions list that was filled from the message.
        /// </summary>
        private void RealiseZkAsMM(InsERT.SubiektDokumentEnum subiektDocumentType, int targetWarehouseId)
        {
            InsERT.SuDokument relatedZkDocument = LoadAndGetDocumentByNumber(Number);
            InsERT.SuDokument targetDocument = AddDocumentAndGetByTypeId(subiektDocumentType);

            RealiseZkAsMM realiseZkAsMM
                = new RealiseZkAsMM(relatedZkDocument, targetDocument, Positions, targetWarehouseId);
            realiseZkAsMM.Execute();

            CreatedDocumentNumber = realiseZkAsMM.CreatedDocumentNumber;
        }

        private void RealiseZkAsWz(InsERT.SubiektDokumentEnum subiektDocumentType)
        {
            InsERT.SuDokument relatedZkDocument = LoadAndGetDocumentByNumber(Number);
            InsERT.SuDokument targetDocument = AddDocumentAndGetByTypeId(subiektDocumentType);

            RealiseZkAsWz realiseZkAsWz
                = new RealiseZkAsWz(relatedZkDocument, targetDocument, Positions);
            realiseZkAsWz.Execute();

            CreatedDocumentNumber = realiseZkAsWz.CreatedDocumentNumber;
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

            // Zapisz runs before Zamknij; an exception from either one propagates to the caller.
            document.Zapisz();
            document.Zamknij();
        }
    }
}
