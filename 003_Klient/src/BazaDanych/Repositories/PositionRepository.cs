/*
 * Stores and reads the lines of a document in the local SQL Server CE table pozycje, one
 * parameterized command per call on the shared Program.ConnectionCE. Add, Delete and Update report
 * failure as a false result rather than an exception. GetById lets read errors reach the caller,
 * while GetAllForDocument hides them and returns what it had read. Both read methods map the same
 * columns to a Pozycja with direct casts, so their column lists and types must stay in step with
 * each other and with the table. None of the methods opens the connection; it must already be
 * open.
 */
using System;
using System.Collections.Generic;
using Klient.BazaDanych.Models;
using System.Data.SqlServerCe;
using Klient.Klasy;

namespace Klient.BazaDanych.Repositories
{
    class PositionRepository
    {
        /// <summary>
        /// id_pozycje is not in the column list, and data is filled by GETDATE() at insert time. So
        /// position.Id and position.Data are ignored here, and the new id is not read back into the
        /// object.
        /// </summary>
        string AddQuery = "INSERT pozycje " +
                "(id_dokumentu,barcode,extraBarcodes,productId,nazwa,cenan,cenab,ilosc,ilosckompletacja,pole01,pole02,symbol,data,lp,id_kompl,rabat,magazinState,measurmentUnitOnDoc) " +
                "VALUES " +
                "(@id_dokumentu,@barcode,@extraBarcodes,@productId,@nazwa,@cenan,@cenab,@ilosc,@ilosckompletacja,@pole01,@pole02,@symbol,GETDATE(),@lp,@id_kompl,@rabat,@magazinState,@measurmentUnitOnDoc)";
        
        string DeleteQuery = "DELETE FROM pozycje WHERE id_pozycje=@id_pozycje";

        /// <summary>
        /// The column list lacks id_pozycje because GetById already knows it and copies the
        /// argument into the result.
        /// </summary>
        string GetByIdQuery = "Select id_dokumentu,barcode,extraBarcodes,productId,nazwa,cenan,cenab,ilosc,lp,ilosckompletacja,pole01,pole02,symbol,data,id_kompl,rabat,magazinState,measurmentUnitOnDoc " +
            "FROM pozycje WHERE id_pozycje=@id_pozycje";

        /// <summary>
        /// Unlike the insert, this writes position.Data back and can move the line to another
        /// document through id_dokumentu; every listed column is overwritten from the object.
        /// </summary>
        string UpdateQUery = "UPDATE pozycje SET id_dokumentu=@id_dokumentu,barcode=@barcode,extraBarcodes=@extraBarcodes,productId=@productId,nazwa=@nazwa,cenan=@cenan,cenab=@cenab,ilosc=@ilosc,lp=@lp," +
            "ilosckompletacja=@ilosckompletacja,pole01=@pole01,pole02=@pole02,symbol=@symbol,data=@data,id_kompl=@id_kompl,rabat=@rabat,magazinState=@magazinState,measurmentUnitOnDoc=@measurmentUnitOnDoc WHERE id_pozycje=@id_pozycje";

        string GetAllForDocumentQuery = "Select id_pozycje,id_dokumentu,barcode,extraBarcodes,productId,nazwa,cenan,cenab,ilosc,lp,ilosckompletacja,pole01,pole02,symbol,data,id_kompl,rabat,magazinState,measurmentUnitOnDoc " +
            "FROM pozycje WHERE id_dokumentu=@id_dokumentu";

        /// <summary>
        /// Returns true when the insert ran and false when it threw; the exception is discarded, so
        /// callers learn only that it failed, not why.
        /// </summary>
        public bool Add(Pozycja position)
        {
            bool result = true;
            // A new command per call on the shared connection; disposing the command in the using
            // block leaves the connection open for the next call.
            using (var cmd = new SqlCeCommand(AddQuery, Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@id_dokumentu", position.DokumentId);
                cmd.Parameters.AddWithValue("@barcode", position.Barcode);
                cmd.Parameters.AddWithValue("@extraBarcodes", position.extraBarcodes);
                cmd.Parameters.AddWithValue("@productId", position.ProductId);
                cmd.Parameters.AddWithValue("@nazwa", position.Nazwa);
                cmd.Parameters.AddWithValue("@cenan", position.CenaNetto);
                cmd.Parameters.AddWithValue("@cenab", position.CenaBrutto);
                cmd.Parameters.AddWithValue("@ilosc", position.Ilosc);
                cmd.Parameters.AddWithValue("@ilosckompletacja", position.IloscKompletacja);
                cmd.Parameters.AddWithValue("@pole01", position.Pole01);
                cmd.Parameters.AddWithValue("@pole02", position.Pole02);
                cmd.Parameters.AddWithValue("@symbol", position.Symbol);
                cmd.Parameters.AddWithValue("@lp", position.NumberOnDocument);
                cmd.Parameters.AddWithValue("@id_kompl", position.IdPozycjiKompletacja);
                cmd.Parameters.AddWithValue("@rabat", position.Rabat);
                cmd.Parameters.AddWithValue("@magazinState", position.MagazinState);
                cmd.Parameters.AddWithValue("@measurmentUnitOnDoc", position.MeasurmentUnitOnDoc);

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true even when no row has that id, since the affected row count from
        /// ExecuteNonQuery is ignored; false only when the command throws.
        /// </summary>
        public bool Delete(int positionId)
        {
            bool result = true;
            using (var cmd = new SqlCeCommand(DeleteQuery, Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@id_pozycje", positionId);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// position.Id selects the row to overwrite; any exception from the execution step turns
        /// into false.
        /// </summary>
        public bool Update(Pozycja position)
        {
            bool result = true;
            using (var cmd = new SqlCeCommand(UpdateQUery, Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@id_pozycje", position.Id);
                cmd.Parameters.AddWithValue("@id_dokumentu", position.DokumentId);
                cmd.Parameters.AddWithValue("@barcode", position.Barcode);
                cmd.Parameters.AddWithValue("@extraBarcodes", position.extraBarcodes);
                cmd.Parameters.AddWithValue("@productId", position.ProductId);
                cmd.Parameters.AddWithValue("@nazwa", position.Nazwa);
                cmd.Parameters.AddWithValue("@cenan", position.CenaNetto);
                cmd.Parameters.AddWithValue("@cenab", position.CenaBrutto);
                cmd.Parameters.AddWithValue("@ilosc", position.Ilosc);
                cmd.Parameters.AddWithValue("@lp", position.NumberOnDocument);
                cmd.Parameters.AddWithValue("@ilosckompletacja", position.IloscKompletacja);
                cmd.Parameters.AddWithValue("@pole01", position.Pole01);
                cmd.Parameters.AddWithValue("@pole02", position.Pole02);
                cmd.Parameters.AddWithValue("@symbol", position.Symbol);
                cmd.Parameters.AddWithValue("@data", position.Data);
                cmd.Parameters.AddWithValue("@id_kompl", position.IdPozycjiKompletacja);
                cmd.Parameters.AddWithValue("@rabat", position.Rabat);
                cmd.Parameters.AddWithValue("@magazinState", position.MagazinState);
                cmd.Parameters.AddWithValue("@measurmentUnitOnDoc", position.MeasurmentUnitOnDoc);

                try
                {
                    // Execution goes through ExecuteSqlCommand, unlike Add and Delete, which call
                    // cmd.ExecuteNonQuery themselves; whatever it throws is caught below.
                    new ExecuteSqlCommand().ExecuteNonQuery(cmd);
                }
                catch
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns an empty Pozycja with default fields when the id is not found; a failed read
        /// goes on to the caller.
        /// </summary>
        public Pozycja GetById(int positionId)
        {
            // Created before the query so that an id with no row still returns an object rather
            // than null.
            Pozycja position = new Pozycja();
            using (var cmd = new SqlCeCommand(GetByIdQuery, Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@id_pozycje", positionId);
                try
                {
                    SqlCeDataReader data = cmd.ExecuteReader();
                    // Only the first matching row is read.
                    if (data.Read())
                    {
                        position.Id = positionId;
                        // Direct casts need non-null values of exactly these types: a NULL column
                        // yields DBNull and the cast throws InvalidCastException, which the catch
                        // below rethrows. String columns use ToString, so a NULL there becomes an
                        // empty string.
                        position.DokumentId = (int)data["id_dokumentu"];
                        position.Barcode = data["barcode"].ToString();
                        position.extraBarcodes = data["extraBarcodes"].ToString();
                        position.ProductId = (int)data["productId"];
                        position.Nazwa = data["nazwa"].ToString();
                        position.CenaNetto = (Decimal)data["cenan"];
                        position.CenaBrutto = (Decimal)data["cenab"];
                        position.Ilosc = (Decimal)data["ilosc"];
                        position.IloscKompletacja = (Decimal)data["ilosckompletacja"];
                        position.NumberOnDocument = (int)data["lp"];
                        position.Pole01 = data["pole01"].ToString();
                        position.Pole02 = data["pole02"].ToString();
                        position.Symbol = data["symbol"].ToString();
                        position.Data = (DateTime)data["data"];
                        position.IdPozycjiKompletacja = (int)data["id_kompl"];
                        position.Rabat = (int)data["rabat"];
                        position.MagazinState = (int)data["magazinState"];
                        position.MeasurmentUnitOnDoc = data["measurmentUnitOnDoc"].ToString();
                    }
                    data.Close();
                }
                catch (Exception )
                {
                    throw;
                }
            }

            return position;
        }

        public List<Pozycja> GetAllForDocument(int documentId)
        {
            // Starts empty, so a document with no lines, or a failure before the first row,
            // returns an empty list rather than null.
            List<Pozycja> positions = new List<Pozycja>();
            using (var cmd = new SqlCeCommand(GetAllForDocumentQuery, Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@id_dokumentu", documentId);
                try
                {
                    SqlCeDataReader data = cmd.ExecuteReader();
                    // One Pozycja per row, in the order the reader returns them. The query has no
                    // ORDER BY, so lp rather than list position gives the line number.
                    while (data.Read())
                    {
                        Pozycja position = new Pozycja();
                        position.Id = (int)data["id_pozycje"];
                        position.DokumentId = (int)data["id_dokumentu"];
                        position.Barcode = data["barcode"].ToString();
                        position.extraBarcodes = data["extraBarcodes"].ToString();
                        position.ProductId = (int)data["productId"];
                        position.Nazwa = data["nazwa"].ToString();
                        position.CenaNetto = (Decimal)data["cenan"];
                        position.CenaBrutto = (Decimal)data["cenab"];
                        position.Ilosc = (Decimal)data["ilosc"];
                        position.IloscKompletacja = (Decimal)data["ilosckompletacja"];
                        position.NumberOnDocument = (int)data["lp"];
                        position.Pole01 = data["pole01"].ToString();
                        position.Pole02 = data["pole02"].ToString();
                        position.Symbol = data["symbol"].ToString();
                        // Same casting rule as GetById: a NULL in any cast column throws here.
                        position.Data = (DateTime)data["data"];
                        position.IdPozycjiKompletacja = (int)data["id_kompl"];
                        position.Rabat = (int)data["rabat"];
                        position.MagazinState = (int)data["magazinState"];
                        position.MeasurmentUnitOnDoc = data["measurmentUnitOnDoc"].ToString();


                        positions.Add(position);
                    }
                    data.Close();
                }
                catch (Exception )
                {
                }
            }

            // Any exception while reading is swallowed, so a row that fails to map ends the list
            // early. The caller receives the lines read before it and cannot tell that some were
            // missed.
            return positions;
        }
    }
}
