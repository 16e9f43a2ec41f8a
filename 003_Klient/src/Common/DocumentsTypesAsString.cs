/*
 * Converts between an array of TypyDokumentowInt values and a comma-separated text of their
 * numbers. GetFromString splits the text and parses each piece with Convert.ToInt32, then keeps
 * the known types whose number matches, in input order; ConvertToString casts each type to int and
 * joins the numbers with commas. An empty array becomes an empty string, which does not parse
 * back, because Convert.ToInt32 throws FormatException on the single empty piece.
 */
namespace Klient.Common
{
    using System;
    using System.Collections.Generic;

    internal class DocumentsTypesAsString
    {
        /// <summary>
        /// These are the only types GetFromString can return; a parsed number that matches none of
        /// them is dropped without error.
        /// </summary>
        private TypyDokumentowInt[] _documentsTypesAsEnum = new[]
            {
                TypyDokumentowInt.FS, TypyDokumentowInt.FZ, TypyDokumentowInt.INW, 
                TypyDokumentowInt.MM, TypyDokumentowInt.PA, TypyDokumentowInt.PW, 
                TypyDokumentowInt.PZ, TypyDokumentowInt.RW, TypyDokumentowInt.WZ, 
                TypyDokumentowInt.WzV, TypyDokumentowInt.ZD, TypyDokumentowInt.ZK
            };

        public TypyDokumentowInt[] GetFromString(string documentsTypesAsString)
        {
            var documentsTypesAsStringArray = documentsTypesAsString.Split(',');
            var documentsTypesAsIntArray = ConvertDocumentsTypesToIntFromStringArray(documentsTypesAsStringArray);
            return GetDocumentTypeFromIntArray(documentsTypesAsIntArray);
        }

        private int[] ConvertDocumentsTypesToIntFromStringArray(string[] documentsTypesAsStringArray)
        {
            var documentsTypesAsInt = new List<int>();

            foreach (var documentType in documentsTypesAsStringArray)
            {
                // A piece like "x" or "" throws FormatException, while surrounding spaces such as
                // " 3" are accepted.
                var documentTypeAsInt = Convert.ToInt32(documentType);
                documentsTypesAsInt.Add(documentTypeAsInt);
            }

            return documentsTypesAsInt.ToArray();
        }

        private TypyDokumentowInt[] GetDocumentTypeFromIntArray(int[] documentsTypesAsIntArray)
        {
            var documentsTypes = new List<TypyDokumentowInt>();

            // The outer loop walks the input, so the output follows the input order and a number
            // listed twice is matched twice.
            foreach (int documentTypeAsInt in documentsTypesAsIntArray)
            {
                foreach (var documentType in this._documentsTypesAsEnum)
                {
                    if (documentTypeAsInt == (int)documentType)
                    {
                        documentsTypes.Add(documentType);
                    }
                }
            }

            return documentsTypes.ToArray();
        }

        public string ConvertToString(TypyDokumentowInt[] documentsTypes)
        {
            var documentsTypesAsInt = this.GetDocumentsTypesAsIntList(documentsTypes);
            var documentsTypesAsString = ConvertDocumentsTypesToStringFromInt(documentsTypesAsInt);
            return documentsTypesAsString;
        }

        private string ConvertDocumentsTypesToStringFromInt(List<int> documentsTypesAsInt)
        {
            var docuemntsTypesAsString = string.Empty;

            foreach (var documentAsType in documentsTypesAsInt)
            {
                docuemntsTypesAsString += (documentAsType.ToString() + ",");
            }

            // Every number is followed by a comma, so the last comma is the trailing one: for
            // values 3 and 7, "3,7," becomes "3,7". With no types the text stays empty, index is
            // -1, and nothing is removed.
            int index = docuemntsTypesAsString.LastIndexOf(',');
            if (index >= 0)
            {
                docuemntsTypesAsString = docuemntsTypesAsString.Remove(index, 1);
            }

            return docuemntsTypesAsString;
        }

        private List<int> GetDocumentsTypesAsIntList(TypyDokumentowInt[] documentsTypes)
        {
            var temp = new List<int>();

            foreach (var document in documentsTypes)
            {
                temp.Add((int)document);
            }

            return temp;
        }
    }
}
