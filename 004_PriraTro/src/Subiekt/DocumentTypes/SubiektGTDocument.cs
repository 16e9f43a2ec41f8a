/*
 * Base class for Subiekt document wrappers built from a KomunikatClass. The constructor stores the
 * InsERT.Subiekt instance and fills Number, Type and Positions from the message. Subclasses
 * implement RealiseAs and Update with the protected helpers, which load a document by number, add
 * a document of a given type, and map a numeric type id to SubiektDokumentEnum through
 * SelectingSubiektGtDocumentType. CreatedDocumentNumber starts empty and is set by subclasses
 * after realising.
 */
using System;
using System.Collections.Generic;
using PriraTro.Database.Model;

namespace PriraTro.Subiekt.DocumentTypes
{
    abstract class SubiektGTDocument : ISubiektGTDocument
    {
        string _createdDocumentNumber = string.Empty;

        protected InsERT.Subiekt _subiektInstance;

        #region IDocument Members

        public int Id { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// pole1
        /// </summary>
        public string Number { get; set; }
        public string Subtitle { get; set; }
        public List<Database.Model.Position> Positions { get; set; }
        
        #endregion

        /// <summary>
        /// FillBasedOnCommunique is virtual and called from here, so a subclass override runs
        /// before the subclass constructor body. Positions is created first so the fill can add to
        /// it.
        /// </summary>
        public SubiektGTDocument(KomunikatClass communique, InsERT.Subiekt subiektInstance)
        {
            _subiektInstance = subiektInstance;
            Positions = new List<Database.Model.Position>();

            FillBasedOnCommunique(communique);
        }

        public virtual void FillBasedOnCommunique(KomunikatClass communique)
        {
            Number = communique.Pole01;
            // A non-numeric Pole02 makes int.Parse throw FormatException, which escapes the
            // constructor.
            Type = int.Parse(communique.Pole02);

            foreach (System.Data.DataRow row in communique.Tabela.Rows)
            {
                Database.Model.Position position = new Database.Model.Position();
                // Each row of Tabela must have lp and ilosc columns. ilosc is parsed with the
                // current culture, so whether "1,5" or "1.5" is accepted depends on the locale.
                position.NumberOnDocument = int.Parse(row["lp"].ToString());
                position.Quantity = decimal.Parse(row["ilosc"].ToString());
                Positions.Add(position);
            }
        }

        #region SubiektDocument
        public abstract void RealiseAs(int targetDocumentTypeId, int targetWarehouseId);
        public abstract void Update();
        public string CreatedDocumentNumber { get { return _createdDocumentNumber; } set { _createdDocumentNumber = value; } }
        #endregion

        protected InsERT.SuDokument LoadAndGetDocumentByNumber(string documentNumber)
        {
            return (InsERT.SuDokument)_subiektInstance.Dokumenty.Wczytaj(documentNumber);
        }

        protected InsERT.SuDokument AddDocumentAndGetByTypeId(InsERT.SubiektDokumentEnum subiektDocumentType)
        {
            return (InsERT.SuDokument)_subiektInstance.Dokumenty.Dodaj(subiektDocumentType);
        }

        protected InsERT.SubiektDokumentEnum SelectSubiektDocumentTypeById(int documentTypeId)
        {
            SelectingSubiektGtDocumentType selectingSubiektDocumentType = new SelectingSubiektGtDocumentType();
            return selectingSubiektDocumentType.Get(documentTypeId);
        }
    }
}
