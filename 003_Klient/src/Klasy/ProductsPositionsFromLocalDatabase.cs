/*
 * Reads one document's positions from the local SQL Server CE table pozycje into Pozycja objects,
 * sorted by a column and direction the caller gives. Those two values are placed straight into the
 * SQL text, so the two checks at the end of the class must pass first; otherwise an empty list
 * comes back. The document id goes in as a real parameter. Errors while reading are swallowed, and
 * the list then holds only the rows read before the failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;


namespace Klient.Klasy
{
    class ProductsPositionsFromLocalDatabase
    {
         public List<Pozycja> Get(string SortColumn, string SortOrder,Dokument Dokument)
         {
             // Example: "nazwa" with "desc" passes; "nazwa desc" as a column name fails, because
             // it contains a space.
             if (!IsSafeSortColumn(SortColumn) || !IsSafeSortOrder(SortOrder))
             {
                 return new List<Pozycja>();
             }

             SqlCeCommand cmd = null;
             // Completion documents also select the ordered quantity.
             if (Dokument.Kompletacja == true)
             {
                 cmd = new SqlCeCommand("SELECT id_pozycje,nazwa, ilosc,ilosckompletacja,cenan,cenab,barcode,symbol  FROM pozycje WHERE (id_dokumentu =@id_dokumentu) order by " + SortColumn + " " + SortOrder, Program.ConnectionCE);
             }
             else
             {
                 cmd = new SqlCeCommand("SELECT id_pozycje,nazwa, ilosc,cenan,cenab,barcode,symbol  FROM pozycje WHERE (id_dokumentu =@id_dokumentu) order by " + SortColumn + " " + SortOrder, Program.ConnectionCE);

             }
             // The document id is bound as a parameter, so only the sort parts are spliced into
             // the text.
             cmd.Parameters.AddWithValue("@id_dokumentu", Dokument.Id);
             List<Pozycja> produkty = new List<Pozycja>();
             
            // A cast failure, such as a DBNull in a decimal column, ends the loop. The rows
            // already added are still returned.
            try
             {
                 using (SqlCeDataReader dr = cmd.ExecuteReader())
                 {
                     while (dr.Read())
                     {
                         Pozycja pozycja = new Pozycja();
                         // The id is converted through its string form, so any numeric column type
                         // works here.
                         pozycja.Id = Convert.ToInt32(dr["id_pozycje"].ToString());
                          pozycja.Nazwa = dr["nazwa"].ToString();
                          // The direct decimal casts require ilosc, cenan and cenab to be stored
                          // as decimal values.
                          pozycja.Ilosc = (decimal)dr["ilosc"];
                          pozycja.CenaNetto = (decimal)dr["cenan"];
                          pozycja.CenaBrutto = (decimal)dr["cenab"];
                          pozycja.Barcode = dr["barcode"].ToString();
                          pozycja.Symbol = dr["symbol"].ToString();
                          produkty.Add(pozycja);
                         
                     }
                 }

             }
             catch(Exception)
             { 
             
             }
             cmd.Dispose();
             return produkty;
         
         
         }

         private static bool IsSafeSortColumn(string sortColumn)
         {
             if (string.IsNullOrEmpty(sortColumn))
             {
                 return false;
             }
             // Only letters, digits and '_' are allowed. char.IsLetterOrDigit also accepts
             // non-ASCII letters, such as those in Polish names.
             foreach (char c in sortColumn)
             {
                 if (!char.IsLetterOrDigit(c) && c != '_')
                 {
                     return false;
                 }
             }
             return true;
         }

         private static bool IsSafeSortOrder(string sortOrder)
         {
             // Null is accepted, just like an empty order. The ORDER BY then has no direction, and
             // SQL sorts ascending.
             if (sortOrder == null)
             {
                 return true;
             }
             // The check trims and ignores case, so " desc " passes; the untrimmed text is what
             // goes into the query.
             string order = sortOrder.Trim().ToUpper();
             return order == string.Empty || order == "ASC" || order == "DESC";
         }

    }
}
