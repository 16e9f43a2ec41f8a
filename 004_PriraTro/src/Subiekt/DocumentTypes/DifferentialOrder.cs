/*
 * Builds a new Subiekt GT document that holds, for each line of an origin document, the quantity
 * still missing from a second document created from it. It then saves that document and changes
 * the origin's status. Callers construct an instance with both document numbers, call Create, then
 * read IsCreated, IsError and Error, because exceptions are caught and reported only through these
 * properties.
 */
using System;
using InsERT;

namespace PriraTro.Subiekt.DocumentTypes
{
    /// <summary>
    /// Class that is responsible for creating differential orders in Subiekt GT.
    /// </summary>
    class DifferentialOrder
    {
        private const SubiektDokumentStatusEnum OriginClosedStatus = (SubiektDokumentStatusEnum)8;

        private string _documentOriginNumber;
        private string _documentCreatedBasedOnOrigin;
        protected InsERT.Subiekt _subiektInstance;
        private SubiektDokumentEnum _originDocumentType;

        public bool IsError { get; set; }
        public string Error { get; set; }
        public bool IsCreated { get; set; }

        public DifferentialOrder(string documentOriginNumber, string documentCreatedBasedOnOrigin, InsERT.Subiekt subiektInstance, int originDocumentTypeId)
        {
            _subiektInstance = subiektInstance;
            _documentOriginNumber = documentOriginNumber;
            _documentCreatedBasedOnOrigin = documentCreatedBasedOnOrigin;

            // The numeric type id is translated here, and the new document is added with this
            // type.
            _originDocumentType = new SelectingSubiektGtDocumentType().Get(originDocumentTypeId);

            IsError = false;
            Error = string.Empty;
            IsCreated = false;
        }

        public void Create()
        {
            try
            {
                SuDokument documentOrigin = (SuDokument)_subiektInstance.Dokumenty.Wczytaj(_documentOriginNumber);
                SuDokument documentBasedOrigin = (SuDokument)_subiektInstance.Dokumenty.Wczytaj(_documentCreatedBasedOnOrigin);
                SuDokument differentialOrder = (SuDokument)_subiektInstance.Dokumenty.Dodaj(_originDocumentType);

                // Ties the new document to the origin's full number and copies its contractor.
                differentialOrder.DoDokumentuNumerPelny = documentOrigin.NumerPelny;
                differentialOrder.KontrahentId = documentOrigin.KontrahentId;

                foreach (SuPozycja origin in documentOrigin.Pozycje)
                {
                    foreach (SuPozycja basedOrigin in documentBasedOrigin.Pozycje)
                    {
                        // Lines pair up by equal Lp, and only a shortfall counts: origin 10
                        // against 7 adds a line of 3. Equal or larger based quantities, or an
                        // origin line with no match, add nothing.
                        if((int)origin.Lp == (int)basedOrigin.Lp && (decimal)origin.Ilosc > (decimal)basedOrigin.Ilosc)
                        {
                            decimal newQuantity = (decimal)origin.Ilosc - (decimal)basedOrigin.Ilosc;
                            SuPozycja positionNew = (SuPozycja) differentialOrder.Pozycje.Dodaj(origin.TowarSymbol);
                            positionNew.IloscJm = newQuantity;
                            // Stops at the first matching Lp, so each origin line adds at most one
                            // position.
                            break;
                        }
                    }
                }


                differentialOrder.Zapisz();
                differentialOrder.Zamknij();
                // This is set before the origin is updated, so a failure after this point leaves
                // both IsCreated and IsError true.
                IsCreated = true;

                // Close and protect the first reference.
                documentOrigin.StatusDokumentu = OriginClosedStatus;
                documentOrigin.Zapisz();
                documentOrigin.Zamknij();
                documentBasedOrigin.Zamknij();

            }
            catch (Exception exc)
            {
                IsError = true;
                Error = string.Format("Błąd podczas tworzenia zamówienia różnicowego:{0}.", exc.Message);
            }
        }
    }
}
