/*
 * Maps each row of a DataTable to a DocumentCategory, taking Id from the "Id" column and Name from
 * "Nazwa", in row order.
 */
namespace Klient.Klasy
{
    using System.Collections.Generic;
    using System.Data;

    internal class DocumentsCategoriesFromDataTable
    {
        public IEnumerable<Klient.BazaDanych.Models.DocumentCategory> Get(DataTable table)
        {
            var documentsCategories = new List<BazaDanych.Models.DocumentCategory>();

            foreach (DataRow row in table.Rows)
            {
                // The direct cast needs "Id" to hold a boxed int; DBNull or another type throws
                // InvalidCastException. An empty table gives an empty list.
                var documentCategory = new BazaDanych.Models.DocumentCategory
                                           {
                                               Id = (int)row["Id"],
                                               Name = row["Nazwa"].ToString()
                                           };

                documentsCategories.Add(documentCategory);
            }

            return documentsCategories;
        }
    }
}
