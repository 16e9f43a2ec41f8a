/*
 * Reports whether any position of the origin document has a larger quantity than the position with
 * the same Lp in the document created from it. That means the origin is only partly realised.
 */
using InsERT;

namespace PriraTro.Subiekt.DocumentTypes
{
    class CheckingIfOriginDocumentIsNotTotallyRealisedByTargetDocument
    {
        public bool Execute(SuDokument documentOrigin, SuDokument documentCreatedBasedOnOrigin)
        {
            bool result = false;

            foreach (SuPozycja pozycjaOrigin in documentOrigin.Pozycje)
            {
                foreach (SuPozycja pozycjaCreatedBasedOnOrigin in documentCreatedBasedOnOrigin.Pozycje)
                {
                    if ((int)pozycjaOrigin.Lp == (int)pozycjaCreatedBasedOnOrigin.Lp)
                    {
                        if ((decimal)pozycjaOrigin.Ilosc > (decimal)pozycjaCreatedBasedOnOrigin.Ilosc)
                        {
                            result = true;
                            // Leaves only the inner loop; the outer loop keeps going, but result
                            // stays true once set. Positions without a matching Lp are ignored.
                            break;
                        }
                    }
                }
            }

            return result;
        }
    }
}
