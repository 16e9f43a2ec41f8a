/*
 * Carries out one order operation on a document held by an InsERT.Subiekt instance, with every
 * parameter taken from a KomunikatClass message. GetDocument picks the document type from the
 * message and loads the document. RealiseAs then converts it using the target type and warehouse
 * ids in Pole03 and Pole05. If Pole04 parses as true and the source and created documents differ
 * in position states, it also creates a differential order. Outcomes are reported through the
 * public Message text and IsError flag rather than by throwing.
 */
using InsERT;
using PriraTro.Subiekt.DocumentTypes;

namespace PriraTro.Subiekt
{
    class SubiektOrder
    {
        /// <summary>
        /// RealiseAs appends each note on a new line, so its Message starts with a line break;
        /// Update replaces the whole text instead.
        /// </summary>
        public string Message;
        private InsERT.Subiekt _subiektInstance;
        private KomunikatClass _communique;
        public bool IsError = false;

        public SubiektOrder(InsERT.Subiekt subiektInstance, KomunikatClass communique)
        {
            _subiektInstance = subiektInstance;
            _communique = communique;
        }

        public void RealiseAs()
        {
            try
            {
                var document = GetDocument();
                var targetDocumentTypeId = GetTargetDocumentTypeIdFromCommunique();
                // Both ids are parsed before RealiseAs, so a malformed Pole03 or Pole05 aborts
                // with nothing realised. Pole04 is parsed only afterwards, so a malformed flag
                // sets IsError even though the order has already been realised.
                var targetWarehouseId = GetTargetWarehouseIdFromCommunique();
                document.RealiseAs(targetDocumentTypeId,targetWarehouseId);
                AddInfo("Zamówienie zrealizowane w Subiekcie GT.");
                if (CheckIfShouldRealiseDifferentialOrder())
                {
                    if (CheckIfDocumentsHaveDiffrentPositionsStates(document))
                    {
                        var differentialOrder = new PriraTro.Subiekt.DocumentTypes.DifferentialOrder(document.Number, document.CreatedDocumentNumber, _subiektInstance, document.Type);
                        differentialOrder.Create();
                        if (differentialOrder.IsCreated)
                        {
                            AddInfo("Utworzono zamówienie różnicowe.");
                        }
                        // Problems while creating the differential order appear only in Message;
                        // IsError stays false for them.
                        if (differentialOrder.IsError)
                        {
                            AddInfo(differentialOrder.Error);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                IsError = true;
                AddInfo(ex.Message);
            }
        }

        private void AddInfo(string info)
        {
            Message += string.Format("\n{0}", info);
        }

        private bool CheckIfDocumentsHaveDiffrentPositionsStates(ISubiektGTDocument document)
        {
            var differentialOrder = new CheckIfDocumentsHaveDifferentPostionsStates(document.Number, document.CreatedDocumentNumber, _subiektInstance);
            var result = differentialOrder.Execute();
            if (differentialOrder.IsError)
            {
                AddInfo(differentialOrder.Error);
            }
            return result;
        }

        private int GetTargetWarehouseIdFromCommunique()
        {
            return int.Parse(_communique.Pole05);
        }

        private bool CheckIfShouldRealiseDifferentialOrder()
        {
            return bool.Parse(_communique.Pole04);
        }

        public void Update()
        {
            try
            {
                var document = GetDocument();
                document.Update();
                Message = "Zamówienie zaktualizowane w Subiekcie GT";
            }
            catch (System.Exception ex)
            {
                IsError = true;
                Message = ex.Message;
            }
        }

        private ISubiektGTDocument GetDocument()
        {
            SubiektDokumentEnum subiektDokumentEnum = new SelectingSubiektGtDocumentType().GetFromCommunique(_communique);
            return new SelectDocument().Get(subiektDokumentEnum, _communique, _subiektInstance);
        }

        private int GetTargetDocumentTypeIdFromCommunique()
        {
            return int.Parse(_communique.Pole03);
        }
    }
}
