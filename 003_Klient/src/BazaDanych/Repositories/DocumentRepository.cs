/*
 * Writes an edited document header back to the local SQL Server CE table dokumenty in one
 * parameterized UPDATE keyed on id_dokumentu. Update copies the document's own fields and its
 * Kontrahent's fields into named parameters and runs the command on the shared
 * Program.ConnectionCE. Instead of throwing, it records a failure in IsError and Error for the
 * caller to inspect afterwards. Nothing here opens or closes that connection, so it must be open
 * before Update is called.
 */
using System;
using Klient.Klasy;
using System.Data.SqlServerCe;

namespace Klient.BazaDanych.Repositories
{
    class DocumentRepository
    {
        /// <summary>
        /// Failure flag set true by a failed Update and cleared only by the constructor or a
        /// caller. An instance that saw an error keeps reporting it after later successful updates.
        /// </summary>
        private bool _isError = false;
        /// <summary>
        /// Text of the last exception caught by Update; empty until one occurs.
        /// </summary>
        private string _error = string.Empty;

        /// <summary>
        /// Every column named here is overwritten on each call, so a field left unset on the
        /// Dokument replaces the stored value.
        /// </summary>
        string UpdateQUery = "UPDATE dokumenty SET " +
                                        "numer=@numer," +
                                        "typ=@typ," +
                                        "data=@data, " +
                                        "typ_subiekta=@typ_subiekta," +
                                        "kompletacja=@kompletacja," +
                                        "id_kontrahenta=@id_kontrahenta," +
                                        "nazwa_kontrahenta=@nazwa_kontrahenta," +
                                        "adres_kontrahenta=@adres_kontrahenta," +
                                        "miejscowosc_kontrahenta=@miejscowosc_kontrahenta," +
                                        "kod_kontrahenta=@kod_kontrahenta," +
                                        "nazwapelna_kontrahenta=@nazwapelna_kontrahenta," +
                                        "nip_kontrahenta=@nip_kontrahenta," +
                                        "magazyn_id=@magazyn_id," +
                                        "magazyn_nazwa=@magazyn_nazwa," +
                                        "domyslna_cena_nazwa=@domyslna_cena_nazwa," +
                                        "domyslna_cena_id=@domyslna_cena_id," +
                                        "numer_obcy=@numer_obcy," +
                                        "podtytul=@podtytul," +
                                        "uwagi=@uwagi," +
                                        "datawystawcy=@datawystawcy," +
                                        "nr=@nr," +
                                        "odbiorcaId=@odbiorcaId," +
                                        "kategoriaId=@kategoriaId," +
                                        "destinationWarehouseId=@destinationWarehouseId " +
                                        "WHERE id_dokumentu=@id_dokumentu";

        public DocumentRepository()
        {
            IsError = false;
            Error = string.Empty;
        }

        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }

        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Document.Kontrahent is read for seven parameters, so the document must carry a
        /// contractor object. Those reads happen before the try block, so a missing one throws out
        /// of Update rather than setting IsError.
        /// </summary>
        public void Update(Klasy.Dokument document)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(UpdateQUery, Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@id_dokumentu", document.Id);
                cmd.Parameters.AddWithValue("@numer", document.NrDokumentu);
                cmd.Parameters.AddWithValue("@typ", document.Typ);
                cmd.Parameters.AddWithValue("@data", document.Data);
                cmd.Parameters.AddWithValue("@typ_subiekta", document.TypSubiekta);
                cmd.Parameters.AddWithValue("@kompletacja", document.Kompletacja);
                cmd.Parameters.AddWithValue("@id_kontrahenta", document.Kontrahent.Id);
                cmd.Parameters.AddWithValue("@nazwa_kontrahenta", document.Kontrahent.Nazwa);
                cmd.Parameters.AddWithValue("@adres_kontrahenta", document.Kontrahent.Adres);
                cmd.Parameters.AddWithValue("@miejscowosc_kontrahenta", document.Kontrahent.Miejscowosc);
                cmd.Parameters.AddWithValue("@kod_kontrahenta", document.Kontrahent.KodPocztowy);
                cmd.Parameters.AddWithValue("@nazwapelna_kontrahenta", document.Kontrahent.Nazwa);
                cmd.Parameters.AddWithValue("@nip_kontrahenta", document.Kontrahent.Nip);
                cmd.Parameters.AddWithValue("@magazyn_id", document.MagazynId);
                cmd.Parameters.AddWithValue("@magazyn_nazwa", document.MagazynNazwa);
                cmd.Parameters.AddWithValue("@domyslna_cena_nazwa", document.DomyslnaCenaNazwa);
                cmd.Parameters.AddWithValue("@domyslna_cena_id", document.DomyslnaCenaId);
                cmd.Parameters.AddWithValue("@numer_obcy", document.NrObcy);
                cmd.Parameters.AddWithValue("@podtytul", document.Podtytul);
                cmd.Parameters.AddWithValue("@uwagi", document.Uwagi);
                cmd.Parameters.AddWithValue("@datawystawcy", document.DataWystawcy);
                cmd.Parameters.AddWithValue("@nr", document.Nr);
                cmd.Parameters.AddWithValue("@odbiorcaId", document.ReceiverId);
                cmd.Parameters.AddWithValue("@kategoriaId", document.CategoryId);
                cmd.Parameters.AddWithValue("@destinationWarehouseId", document.DestinationWarehouseId);
                
                // Only the execution is guarded: any exception here, such as from a closed
                // connection or a constraint, becomes IsError and Error instead of propagating.
                // The affected row count is not checked, so an id with no row counts as success.
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    IsError = true;
                    Error = ex.Message;
                }
            }
        }
    }
}
