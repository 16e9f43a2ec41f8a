/*
 * Creates and prints documents in the shared Subiekt GT instance from a message object, choosing
 * the document handler and type from the message fields. Create works out a type code from Pole04,
 * which a WZV symbol in Pole03 overrides. It then switches the instance's warehouse to the id in
 * Pole01, picks InwDocument for code 52 and OtherDocument otherwise, saves the document and
 * records its number in FullNumber. Print resolves the handler the same way and passes ValueString
 * to it. Failures on either path are caught and reported through IsError and Error rather than
 * thrown, so callers must check these fields after each call.
 */
using InsERT;
using System;

namespace PriraTro
{
    class SubiektDocument
    {
        /// <summary>
        /// Returned by SetDocumentType when Pole04 matches no listed code and Pole03 is not WZV; it
        /// is then passed on to OtherDocument.Create as is.
        /// </summary>
        private const SubiektDokumentEnum UndefinedDocumentType = (SubiektDokumentEnum)0;
        /// <summary>
        /// Selected for Pole04 code 52; GetDocument maps it to InwDocument, and CreateDocument
        /// passes null as the type instead of this value.
        /// </summary>
        private const SubiektDokumentEnum AnyDocumentType = (SubiektDokumentEnum)(-25);
        private const SubiektDokumentEnum DocumentTypeForCode1 = (SubiektDokumentEnum)(-1);
        private const SubiektDokumentEnum DocumentTypeForCode2 = (SubiektDokumentEnum)(-2);
        private const SubiektDokumentEnum DocumentTypeForCode9 = (SubiektDokumentEnum)(-27);
        private const SubiektDokumentEnum DocumentTypeForCode10 = (SubiektDokumentEnum)(-3);
        private const SubiektDokumentEnum DocumentTypeForCode11 = (SubiektDokumentEnum)(-4);
        private const SubiektDokumentEnum DocumentTypeForCode12 = (SubiektDokumentEnum)(-5);
        private const SubiektDokumentEnum DocumentTypeForCode13 = (SubiektDokumentEnum)(-6);
        private const SubiektDokumentEnum DocumentTypeForCode15 = (SubiektDokumentEnum)(-7);
        private const SubiektDokumentEnum DocumentTypeForCode16 = (SubiektDokumentEnum)(-8);
        private const SubiektDokumentEnum DocumentTypeForCode21 = (SubiektDokumentEnum)(-9);
        /// <summary>
        /// Chosen when Pole03 is WZV in any letter case, replacing whatever Pole04 selected.
        /// </summary>
        private const SubiektDokumentEnum WzvDocumentType = (SubiektDokumentEnum)(-45);

        // The instance of SUBIEKT GT - needed to create a the document
        private InsERT.Subiekt _subiektInstance;

        /// <summary>
        /// Filled by CreateDocument after saving, or directly from ValueString by SetNumber.
        /// </summary>
        public string FullNumber;
        public string Error;
        /// <summary>
        /// Nothing here resets it, so once set it stays true for later calls on the same object.
        /// </summary>
        public bool IsError = false;
        public SubiektDocument(InsERT.Subiekt subiektInstance)
        {
            _subiektInstance = subiektInstance;
        }
        public void Create(KomunikatClass komunikat)
        {
            CreateDocument(komunikat);
        }
        public void SetNumber(KomunikatClass komunikat)
        {
            FullNumber = komunikat.ValueString;
        }
        public void Print(KomunikatClass komunikat)
        {
            try
            {
                var subiektDocumentType = SetDocumentType(komunikat);
                IDocument document = GetDocument(subiektDocumentType);
                document.Print(komunikat.ValueString);
            }
            catch (Exception ex)
            {
                IsError = true;
                Error = ex.Message;
            }
        }
        private void CreateDocument(KomunikatClass komunikat)
        {
            try
            {
                var subiektDocumentType = SetDocumentType(komunikat);
                SetMagazin(komunikat);
                IDocument document = GetDocument(subiektDocumentType);
                // For code 52 the number is read only after saving, closing and reloading the
                // document by its id, while other types read it from the still-open document right
                // after Save.
                if (subiektDocumentType == AnyDocumentType)
                {
                    document.Create(komunikat, null);
                    document.Save();
                    int documentId = document.GetId();
                    document.Close();
                    document = document.Load(documentId);
                    FullNumber = document.GetNumber();
                    document.Close();
                }
                else
                {
                    document.Create(komunikat, subiektDocumentType);
                    document.Save();
                    FullNumber = document.GetNumber();
                    document.Close();
                }
            }
            catch (Exception ex)
            {
                IsError = true;
                Error = ex.Message;
            }
        }
        private void SetMagazin(KomunikatClass komunikat)
        {
            // Int32.Parse throws on a null or non-numeric Pole01; the exception reaches
            // CreateDocument's catch and ends up in Error.
            Int32 documentMagazinId = Int32.Parse(komunikat.Pole01);
            // The assignment is skipped when the instance already uses this warehouse, so the
            // permission message below only arises for an actual switch, and a successful switch
            // persists on the shared instance.
            if ((int)_subiektInstance.MagazynId != documentMagazinId)
            {
                try
                {
                    _subiektInstance.MagazynId = documentMagazinId;
                }
                catch
                {
                    // Any failure of the assignment is reported with this fixed message, and the
                    // original exception is discarded.
                    throw new Exception("Użytkownik nie ma uprawnień do pracy z innym magazynem niż aktualnie wybrany");
                }
            }
        }
        private IDocument GetDocument(SubiektDokumentEnum subiektDocumentType)
        {
            IDocument _document;
            if (subiektDocumentType == AnyDocumentType)
            {
                _document = new InwDocument(_subiektInstance);
            }
            else
            {
                _document = new OtherDocument(_subiektInstance);
            }

            return _document;
        }
        private SubiektDokumentEnum SetDocumentType(KomunikatClass komunikat)
        {
            // Checks run in order and a later match overwrites an earlier one; the codes are
            // distinct, so only the WZV check can override a Pole04 match. Example: Pole04 "11"
            // with Pole03 "wzv" yields WzvDocumentType. Pole04 is parsed before the symbol is
            // checked, so even a WZV message needs a numeric Pole04.
            SubiektDokumentEnum subiektDocumentType = UndefinedDocumentType;
            //pole03 = symbol dokumentu, pole04 = typ dokumentu
            if (Int32.Parse(komunikat.Pole04) == 2)
                subiektDocumentType = DocumentTypeForCode2;
            if (Int32.Parse(komunikat.Pole04) == 11)
                subiektDocumentType = DocumentTypeForCode11;
            if (Int32.Parse(komunikat.Pole04) == 21)
                subiektDocumentType = DocumentTypeForCode21;
            if (Int32.Parse(komunikat.Pole04) == 16)
                subiektDocumentType = DocumentTypeForCode16;
            if (Int32.Parse(komunikat.Pole04) == 10)
                subiektDocumentType = DocumentTypeForCode10;
            if (Int32.Parse(komunikat.Pole04) == 1)
                subiektDocumentType = DocumentTypeForCode1;
            if (Int32.Parse(komunikat.Pole04) == 15)
                subiektDocumentType = DocumentTypeForCode15;
            if (Int32.Parse(komunikat.Pole04) == 52)
                subiektDocumentType = AnyDocumentType;
            if (Int32.Parse(komunikat.Pole04) == 9)
                subiektDocumentType = DocumentTypeForCode9;
            if (Int32.Parse(komunikat.Pole04) == 12)
                subiektDocumentType = DocumentTypeForCode12;
            if (Int32.Parse(komunikat.Pole04) == 13)
                subiektDocumentType = DocumentTypeForCode13;

            // ToUpper throws if Pole03 is null, which the callers' catch blocks turn into Error.
            if (komunikat.Pole03.ToUpper() == "WZV")
                subiektDocumentType = WzvDocumentType;

            return subiektDocumentType;
        }
    }

}
