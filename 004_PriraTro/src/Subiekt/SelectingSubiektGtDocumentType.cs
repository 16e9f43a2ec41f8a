/*
 * Maps the numeric document type id carried in a message's Pole02 to the Subiekt GT document type
 * enum.
 */
using InsERT;
using PriraTro.Identification;

namespace PriraTro.Subiekt
{
    class SelectingSubiektGtDocumentType
    {
        public SubiektDokumentEnum GetFromCommunique(KomunikatClass communique)
        {
            // int.Parse throws on a missing or non-numeric Pole02, and the caller must handle
            // that.
            return Get(int.Parse(communique.Pole02));
        }

        public SubiektDokumentEnum Get(int targetDocumentTypeId)
        {
            // An id missing from the table below keeps this default, the enum's zero value,
            // instead of failing. For example, 2 gives sdCeAP, 111 gives sdCeWNK, and 3 gives the
            // zero value.
            SubiektDokumentEnum documentEnum = new SubiektDokumentEnum();

            if (targetDocumentTypeId == 2) documentEnum = SubiektDokumentEnum.sdCeAP;
            if (targetDocumentTypeId == 11) documentEnum = SubiektDokumentEnum.sdCeE;
            if (targetDocumentTypeId == 21) documentEnum = SubiektDokumentEnum.sdCeAPZ;
            if (targetDocumentTypeId == 16) documentEnum = SubiektDokumentEnum.sdCeAZ;
            if (targetDocumentTypeId == 10) documentEnum = SubiektDokumentEnum.sdCeM;
            if (targetDocumentTypeId == 1) documentEnum = SubiektDokumentEnum.sdCeP;
            if (targetDocumentTypeId == 15) documentEnum = SubiektDokumentEnum.sdCeZ;
            if (targetDocumentTypeId == 52) documentEnum = SubiektDokumentEnum.sdCePF;
            if (targetDocumentTypeId == 9) documentEnum = SubiektDokumentEnum.sdCePRO;
            if (targetDocumentTypeId == 12) documentEnum = SubiektDokumentEnum.sdCeRW;
            if (targetDocumentTypeId == 13) documentEnum = SubiektDokumentEnum.sdCeWZK;
            if (targetDocumentTypeId == 111) documentEnum = SubiektDokumentEnum.sdCeWNK;

            return documentEnum;
        }
    }
}
