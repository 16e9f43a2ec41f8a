/*
 * Picks the ISubiektGTDocument implementation for a document type: dokZK gives a ZK and dokZD a
 * ZD, both built from the message and the Subiekt instance, and any other type gives null, which
 * callers have to check.
 */
namespace PriraTro.Subiekt.DocumentTypes
{
internal class SelectDocument
    {
        public ISubiektGTDocument Get(InsERT.SubiektDokumentEnum documentType, KomunikatClass communique, InsERT.Subiekt subiektInstance)
        {
            ISubiektGTDocument documentInstance = null;
            switch (documentType)
            {
                case InsERT.SubiektDokumentEnum.dokZK:
                    documentInstance = new ZK(communique, subiektInstance);
                    break;
                case InsERT.SubiektDokumentEnum.dokZD:
                    documentInstance = new ZD(communique, subiektInstance);
                    break;
                default:
                    break;
            }                
          
            return documentInstance;
        }
    }
}
