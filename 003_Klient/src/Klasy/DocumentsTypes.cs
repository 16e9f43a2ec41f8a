/*
 * Lists the document types configured in the settings string Parametry.DocumentsTypes.
 * DocumentsTypesAsString turns that string into TypyDokumentowInt values. The result is offered as
 * a DataTable with columns Id and Nazwa, or as a list of DocumentType. In both forms the Id is the
 * enum's integer value and the name is the enum member's name from ToString.
 */
using System.Collections.Generic;
using System.Data;

namespace Klient.Klasy
{
    using Klient.BazaDanych.Models;
    using Klient.Common;

    class DocumentsTypes
    {
        public DataTable GetAsDataTable()
        {
            TypyDokumentowInt[] documentsTypes = GetDocumentsTypesFromSettings();
            return GetDataTableWithDocumentsTypes(documentsTypes);
        }

        private DataTable GetDataTableWithDocumentsTypes(TypyDokumentowInt[] documentsTypes)
        {
            DataTable dt = InitAndGetDataTable();
            foreach (TypyDokumentowInt documentType in documentsTypes)
            {
                // The values must follow the column order set in InitAndGetDataTable: the integer
                // Id first, then the name.
                dt.Rows.Add((int)documentType, documentType.ToString());
            }
            return dt;
        }

        private DataTable InitAndGetDataTable()
        {
            DataTable dt = new DataTable()
            {
                Columns =
                {
                    { "Id", typeof(int) },
                    { "Nazwa", typeof(string) }
                }
            };
            return dt;
        }

        public List<DocumentType> GetList()
        {
            TypyDokumentowInt[] documentsTypes = GetDocumentsTypesFromSettings();
            List<DocumentType> documentsTypesToList = new List<DocumentType>();
            DocumentType documentType;
            // An empty settings result gives an empty list; duplicate entries in the settings stay
            // as duplicates.
            foreach (TypyDokumentowInt documentTypeId in documentsTypes)
            {
                documentType = new DocumentType()
                {
                    Id = (int)documentTypeId,
                    Name = documentTypeId.ToString()
                };
                documentsTypesToList.Add(documentType);
            }
            return documentsTypesToList;
        }

        /// <summary>
        /// Both public methods read the setting again on each call, so a changed
        /// Parametry.DocumentsTypes shows up on the next call.
        /// </summary>
        private TypyDokumentowInt[] GetDocumentsTypesFromSettings()
        {
            TypyDokumentowInt[] documentsTypes = new DocumentsTypesAsString().GetFromString(Parametry.DocumentsTypes);
            return documentsTypes;
        }
    }
}
