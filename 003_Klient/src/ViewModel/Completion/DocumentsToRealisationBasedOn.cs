/*
 * Maps a Subiekt document type number to the list of types a completed order may be realised as;
 * the check method only asks whether that list is non-empty.
 */
using System.Collections.Generic;
using Klient.BazaDanych.Models;
using Klient.Common;

namespace Klient.ViewModel.Completion
{
    /// <summary>
    /// What a completed order can be realised as in Subiekt GT: ZK as WZ or MM, ZD as PZ.
    /// </summary>
    public class DocumentsToRealisationBasedOn
    {
        public List<DocumentType> GetForDocument(int typSubiekta)
        {
            List<DocumentType> types = new List<DocumentType>();
            // A new list is built on each call, and any type other than ZK or ZD gives an empty
            // list. Each Name is the enum member name, for example WZ.
            if (typSubiekta == (int)TypyDokumentowInt.ZK)
            {
                types.Add(new DocumentType { Id = (int)TypyDokumentowInt.WZ, Name = TypyDokumentowInt.WZ.ToString() });
                types.Add(new DocumentType { Id = (int)TypyDokumentowInt.MM, Name = TypyDokumentowInt.MM.ToString() });
            }
            if (typSubiekta == (int)TypyDokumentowInt.ZD)
            {
                types.Add(new DocumentType { Id = (int)TypyDokumentowInt.PZ, Name = TypyDokumentowInt.PZ.ToString() });
            }
            return types;
        }

        public bool CheckIfDocumentCanBeRealiseAsAnother(int typSubiekta)
        {
            // True only for ZK and ZD, the two types the list has entries for.
            return GetForDocument(typSubiekta).Count > 0;
        }
    }
}
