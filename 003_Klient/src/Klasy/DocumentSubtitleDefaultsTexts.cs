/*
 * Converts DocumentSubtitleDefaultText values to their integer form and back, with only four
 * listed values accepted on the way back.
 */
namespace Klient.Klasy
{
    class DocumentSubtitleDefaultsTexts
    {
        private DocumentSubtitleDefaultText[] _searchingProductsMethods= new[] {DocumentSubtitleDefaultText.WriteWhileEdition,
                                                                   DocumentSubtitleDefaultText.ConstantText,
                                                                   DocumentSubtitleDefaultText.Category, DocumentSubtitleDefaultText.Receiver};

        public int ConvertMethodToInt(DocumentSubtitleDefaultText documentSubtitleDefaultText)
        {
            return (int) documentSubtitleDefaultText;
        }

        /// <summary>
        /// Scans the list in order and returns the first value whose integer equals the argument;
        /// an integer that matches none of the four listed values yields WriteWhileEdition.
        /// </summary>
        public DocumentSubtitleDefaultText GetSearchingMethodFromInt(int searchingMethodAsInt)
        {
            var searchMethod = DocumentSubtitleDefaultText.WriteWhileEdition;

            foreach (var documentSubtitleDefaultText in _searchingProductsMethods)
            {
                if ((int) documentSubtitleDefaultText == searchingMethodAsInt)
                {
                    searchMethod = documentSubtitleDefaultText;
                    break;
                }
            }

            return searchMethod;
        }

    }
}
