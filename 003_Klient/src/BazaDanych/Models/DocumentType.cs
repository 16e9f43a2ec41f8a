/*
 * A plain data holder that pairs a document type's numeric id with its display name.
 */
namespace Klient.BazaDanych.Models
{
    public class DocumentType
    {
        #region Pola

        public int Id { get; set; }
        public string Name { get; set; }

        #endregion
    }
}
