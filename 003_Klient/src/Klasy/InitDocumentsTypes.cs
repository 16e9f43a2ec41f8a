/*
 * Hands DocumentsTypesAsString a fixed list of twelve document type enum values and returns its
 * string unchanged.
 */
using Klient.Common;

namespace Klient.Klasy
{
    internal class InitDocumentsTypes
    {
        /// <summary>
        /// The converter receives the values in this order; each Get call builds a new converter
        /// over the same array.
        /// </summary>
        private TypyDokumentowInt[] _documentsTypesAsEnum = new[]
            {
	            TypyDokumentowInt.FS,
	            TypyDokumentowInt.FZ,
	            TypyDokumentowInt.INW,
	            TypyDokumentowInt.MM,
	            TypyDokumentowInt.PA,
	            TypyDokumentowInt.PW,
	            TypyDokumentowInt.PZ,
	            TypyDokumentowInt.RW,
	            TypyDokumentowInt.WZ,
	            TypyDokumentowInt.WzV,
	            TypyDokumentowInt.ZD,
	            TypyDokumentowInt.ZK
            };

        public string Get()
        {
            return new DocumentsTypesAsString().ConvertToString(_documentsTypesAsEnum);
        }
    }
}
