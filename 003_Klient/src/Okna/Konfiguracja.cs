/*
 * Builds the settings tabs in code, tying each control to a public static field of Parametry by
 * that field's name through reflection. Page opens a new tab and resets _top, and Place stacks
 * controls on the tab added last, so each field lands on the tab opened most recently before it.
 * TextField, CheckField and ComboField show the field's current value and record the control in
 * _fields under the field name. Zapisz converts each recorded control's value to its field's type
 * and writes it back, then stores the checked document types and saves the settings. The download
 * button refills the unit and price-level combos from the server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Klient.BazaDanych.Models;
using Klient.Common;
using Klient.Data;
using Klient.Klasy;
using Klient.Printer;

namespace Klient
{
    /// <summary>
    /// The collector's settings window: each control edits one Parametry field; Zapisz writes them
    /// all and saves the settings file.
    /// </summary>
    public partial class Konfiguracja : Form
    {
        private readonly TabControl _tabs = new TabControl();
        /// <summary>
        /// Keyed by the Parametry field name; registering the same name twice keeps only the last
        /// control.
        /// </summary>
        private readonly Dictionary<string, Control> _fields = new Dictionary<string, Control>();
        private readonly CheckedListBox _documentsTypes = new CheckedListBox();
        /// <summary>
        /// These combos and the font list are kept in fields because the download and install
        /// handlers use them after construction.
        /// </summary>
        private ComboBox _definedUnit;
        private ComboBox _priceLevel;
        private ListBox _fonts;
        /// <summary>
        /// The y position of the next control on the current tab.
        /// </summary>
        private int _top;

        public Konfiguracja()
        {
            Text = "Konfiguracja";
            ClientSize = new Size(240, 320);
            Okno.StanOkna(this);
            _tabs.Bounds = new Rectangle(0, 0, 240, 288);
            Controls.Add(_tabs);

            Page("Serwer");
            TextField("Serwer (adres IP):", "Serwer");
            TextField("Port:", "Port");
            CheckField("Łącz automatycznie", "AutoConnect");
            TextField("Baza Subiekta GT:", "SubiektDatabase");
            TextField("Serwer SQL:", "SubiektSqlServer");
            CheckField("Autentykacja Windows", "SubiektDatabaseIntegratedSecurity");
            TextField("Użytkownik SQL:", "SubiektSqlUserName");
            // TextField returns its box, so callers can change it, here to mask the password.
            TextField("Hasło SQL:", "SubiektSqlUserPassword").PasswordChar = '*';
            TextField("Operator - imię:", "SubiektUserName");
            TextField("Operator - nazwisko:", "SubiektUserSurname");
            TextField("Hasło operatora:", "SubiektUserPassword").PasswordChar = '*';
            TextField("Kod odblokowujący:", "UnlockCode");

            string[] productColumns = { "Symbol", "Nazwa", "Symbol i nazwa", "Nazwa i symbol" };
            string[] fieldTypes = { "Brak", "Tekst", "Liczba", "Data" };

            Page("Dokumenty");
            Caption("Typy dokumentów:");
            // The list shows every type from InitDocumentsTypes, each checked when it appears in
            // the saved setting.
            TypyDokumentowInt[] chosen = new DocumentsTypesAsString().GetFromString(Parametry.DocumentsTypes);
            foreach (TypyDokumentowInt type in new DocumentsTypesAsString().GetFromString(new InitDocumentsTypes().Get()))
            {
                _documentsTypes.Items.Add(type, Array.IndexOf(chosen, type) >= 0);
            }
            Place(_documentsTypes, 100);
            TextField("Domyślny typ (id Subiekta):", "DomyslnyDokument");
            TextField("Domyślny magazyn (id):", "DomyslnyMagazyn");
            CheckField("Drukuj po realizacji", "PrintingDocumentPossibilityAfterRealization");
            CheckField("Dodawanie nowych towarów", "AllowNoweTowary");
            CheckField("Pozycje z ilością zero", "AllowPositionsWithZeroQuantity");
            CheckField("Nie zezwalaj ponad stan", "NieZezwalajPonadStan");
            CheckField("Sumuj ilość istniejących towarów", "DefaultAddingOnDocumentQuantityOfExistingProducts");
            TextField("Ilość domyślna:", "AutoIlosc");
            // The captions must follow the order of the enum's values, because Values assigns them
            // by position.
            ComboField("Towary na liście:", "DisplayingProductsSettings", Values<DisplayingProductsOnListSettings>(v => new DisplayingProductsSettings().ConvertSettingToInt(v), productColumns));
            TextField("Miejsca po przecinku (ilość):", "AccuracyDisplayingOnDocumentsQuantityOfProduct");
            ComboField("Domyślny podtytuł:", "DocumentSubtitleDefaultText", Values<DocumentSubtitleDefaultText>(v => new DocumentSubtitleDefaultsTexts().ConvertMethodToInt(v), "Wpisywany przy edycji", "Stały tekst", "Kategoria", "Odebrał"));
            TextField("Stały podtytuł:", "DocumentSubtitleConstantText");
            ComboField("Pole dodatkowe 1:", "Pole01Type", Values<Okna.PoleType>(v => (int)v, fieldTypes));
            ComboField("Pole dodatkowe 2:", "Pole02Type", Values<Okna.PoleType>(v => (int)v, fieldTypes));

            Page("Skanowanie");
            ComboField("Szukanie towaru:", "SearchingProductMethod", Values<SearchingProductMethods>(v => new SearchingProductsMethods().ConvertMethodToInt(v), "Kod kreskowy", "Symbol", "Nazwa"));
            ComboField("Jednostka miary:", "UsingProductUnitMethod", Values<UsingProductMeasurmentUnit>(v => new UsingProductsMeasurmentsUnits().ConvertMethodToInt(v), "Podstawowa", "Zdefiniowana", "Pytaj, gdy jest kilka"));
            // Until the lists are downloaded, these two combos hold only the current value, so
            // saving without downloading writes that value back unchanged.
            _definedUnit = ComboField("Jednostka zdefiniowana:", "DefinedMeasurmentUnit", new List<KeyValuePair<object, string>> { Pair(Parametry.DefinedMeasurmentUnit, Parametry.DefinedMeasurmentUnit) });
            _priceLevel = ComboField("Poziom cen sprawdzarki:", "PriceCheckerPriceLevelId", new List<KeyValuePair<object, string>> { Pair(Parametry.PriceCheckerPriceLevelId, Parametry.PriceCheckerPriceLevelId.ToString()) });
            Button download = new Button { Text = "Pobierz listy z serwera" };
            download.Click += download_Click;
            Place(download, 24);
            CheckField("Sprawdzarka: drugi poziom cen", "SprawdzarkaDM");
            TextField("Czas panelu informacji [ms]:", "PanelShowTime");
            TextField("Min. długość szukanego towaru:", "MinimumSizeSearchedItemOfProduct");
            TextField("Min. długość szukanego kontrahenta:", "MinimumSizeSearchedItemOfContractor");
            CheckField("Dźwięk skanowania", "PlayScanSound");
            CheckField("Skaner obsługiwany zewnętrznie", "CzySkanerObslugiwanyZewnetrznymProgramem");
            CheckField("Pokaż poziom baterii", "ShowBatteryLevel");
            CheckField("Pokaż sygnał Wi-Fi", "ShowWlanSignal");

            Page("Kompletacja");
            TextField("Pozycji na stronie:", "CompletionPositionsQuantityOnPage");
            TextField("Ilość automatyczna:", "CompletionAutomaticDefaultQuantity");
            CheckField("Potwierdzaj ilością automatyczną", "ConfirmCompletedPositionWithAutomaticQuantity");
            TextField("Miejsca po przecinku (ilość):", "AccuracyDisplayingOnCompletationQuantityOfProduct");
            ComboField("Kolumna na liście:", "KompletacjaDisplayColumn", Values<DisplayingProductsOnListSettings>(v => (int)v, productColumns));
            CheckField("Postęp w procentach", "KompletacjaCzyInfoOSkompletowaniuPozycjiWgProcent");
            CheckField("Kod kreskowy po błędnym odczycie", "KompletacjaCzyKodKreskowyPoBlednymOdczycie");
            CheckField("Dodawaj ilość do skompletowanej", "KompletacjaCzyDodacIloscDoSkompletowania");
            CheckField("Pokaż stan magazynowy", "CompletionMagazinStateInfoShouldBeDisplayed");
            CheckField("Zamówienie różnicowe po realizacji", "CreateDifferentialDocumentAfterRealisation");

            Page("Drukarka");
            TextField("Adres drukarki etykiet:", "LabelPrinterAddress");
            TextField("Port:", "LabelPrinterPort");
            TextField("Katalog szablonów:", "LabelPrinterTemplatesCatalog");
            TextField("Szablon etykiety:", "LabelPrinterTemplate");
            TextField("Plik znaczników:", "LabelPrinterMarkersFile");
            TextField("Katalog czcionek:", "LabelPrinterFontsCatalog");
            Caption("Czcionki:");
            _fonts = new ListBox();
            foreach (string font in new PrinterFonts().Get()) _fonts.Items.Add(font);
            Place(_fonts, 60);
            Button install = new Button { Text = "Instaluj czcionkę" };
            install.Click += install_Click;
            Place(install, 24);

            Button save = new Button { Text = "Zapisz", Bounds = new Rectangle(10, 292, 100, 24) };
            save.Click += save_Click;
            Button cancel = new Button { Text = "Anuluj", Bounds = new Rectangle(130, 292, 100, 24), DialogResult = DialogResult.Cancel };
            Controls.Add(save);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        private void Page(string title)
        {
            TabPage page = new TabPage(title);
            page.AutoScroll = true;
            _tabs.TabPages.Add(page);
            // Each new tab starts its controls at the top.
            _top = 4;
        }

        private void Place(Control control, int height)
        {
            // Every placed control gets the same x position and width, and moves _top down by its
            // height plus 4.
            control.Bounds = new Rectangle(4, _top, 206, height);
            _tabs.TabPages[_tabs.TabPages.Count - 1].Controls.Add(control);
            _top += height + 4;
        }

        private void Caption(string caption)
        {
            Place(new Label { Text = caption }, 16);
        }

        private static object Value(string field)
        {
            // Reads a public static field of Parametry by name. A name that matches no such field
            // makes GetField return null.
            return typeof(Parametry).GetField(field).GetValue(null);
        }

        private TextBox TextField(string caption, string field)
        {
            Caption(caption);
            TextBox box = new TextBox { Text = Convert.ToString(Value(field)) };
            Place(box, 20);
            _fields[field] = box;
            return box;
        }

        private void CheckField(string caption, string field)
        {
            // The (bool) cast requires the field to be a bool.
            CheckBox box = new CheckBox { Text = caption, Checked = (bool)Value(field) };
            Place(box, 20);
            _fields[field] = box;
        }

        private static KeyValuePair<object, string> Pair(object value, string text)
        {
            return new KeyValuePair<object, string>(value, text);
        }

        /// <summary>The enum's values with a caption each, in the order of their numbers.</summary>
        private static List<KeyValuePair<object, string>> Values<T>(Func<T, int> toInt, params string[] captions)
        {
            List<KeyValuePair<object, string>> values = new List<KeyValuePair<object, string>>();
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                // Numbers below zero are skipped and take no caption. Captions are chosen by how
                // many pairs are already in the list: values numbered 0, 1 and 2 get captions[0],
                // [1] and [2].
                if (toInt(value) >= 0) values.Add(Pair(toInt(value), captions[values.Count]));
            }
            return values;
        }

        private ComboBox ComboField(string caption, string field, List<KeyValuePair<object, string>> values)
        {
            Caption(caption);
            // Each item is a KeyValuePair; its Value is the caption shown, and its Key is what
            // Zapisz stores.
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value" };
            Place(box, 22);
            Fill(box, values, Value(field));
            _fields[field] = box;
            return box;
        }

        /// <summary>Puts the values in the list and selects the current one (an enum field compares by its number).</summary>
        private static void Fill(ComboBox box, List<KeyValuePair<object, string>> values, object current)
        {
            box.Items.Clear();
            foreach (KeyValuePair<object, string> value in values)
            {
                box.Items.Add(value);
                // Keys and the current value are compared as strings, so an int key matches an int
                // or string field, and an enum field is first turned into its number: an enum
                // value 2 matches key 2. If nothing matches, the combo has no selection, and
                // Zapisz leaves that field unchanged.
                if (Convert.ToString(value.Key) == Convert.ToString(current is Enum ? (object)Convert.ToInt32(current) : current))
                {
                    box.SelectedIndex = box.Items.Count - 1;
                }
            }
        }

        /// <summary>The units (107) and price levels (103) the server knows.</summary>
        private void download_Click(object sender, EventArgs e)
        {
            if (!new CheckConnectionWithServer().Do())
            {
                return;
            }
            ServerConnection.GetInstance().Send(new SubiektCPU().GetMeasurmentsUnitsQuery());
            List<KeyValuePair<object, string>> units = new List<KeyValuePair<object, string>>();
            // Each unit's Id serves as both the stored value and the caption.
            foreach (MeasurmentUnit unit in new MeasurmentsUnitsFromDataTable().Get(ServerConnection.GetInstance().ReadDataKomunikat().Tabela))
            {
                units.Add(Pair(unit.Id, unit.Id));
            }
            // Refilling keeps the saved unit selected when the server still lists it.
            Fill(_definedUnit, units, Parametry.DefinedMeasurmentUnit);

            GettingPricesLevels gettingPricesLevels = new GettingPricesLevels();
            // Execute must run before Get returns the levels.
            gettingPricesLevels.Execute();
            List<KeyValuePair<object, string>> levels = new List<KeyValuePair<object, string>>();
            foreach (PriceLevel level in gettingPricesLevels.Get())
            {
                levels.Add(Pair(level.Id, level.Name));
            }
            Fill(_priceLevel, levels, Parametry.PriceCheckerPriceLevelId);
        }

        private void install_Click(object sender, EventArgs e)
        {
            if (_fonts.SelectedItem == null)
            {
                return;
            }
            // The cursor shows while the font is sent. The message then shows the installer's
            // error text or a confirmation.
            Kursor.Pokaz();
            PrinterFontsInstaller installer = new PrinterFontsInstaller();
            installer.Install((string)_fonts.SelectedItem);
            Kursor.Ukryj();
            MessageBox.Show(installer.IsError ? installer.Error : "Czcionka wysłana do drukarki.", Text);
        }

        private void save_Click(object sender, EventArgs e)
        {
            try
            {
                // Fields are written straight into Parametry in turn. If a conversion fails, the
                // fields already written keep their new values in memory, but SaveParameters is
                // not reached.
                foreach (KeyValuePair<string, Control> field in _fields)
                {
                    FieldInfo info = typeof(Parametry).GetField(field.Key);
                    object value;
                    if (field.Value is CheckBox) value = ((CheckBox)field.Value).Checked;
                    else if (field.Value is ComboBox)
                    {
                        // A combo with no selection is skipped, so its field keeps its value.
                        if (((ComboBox)field.Value).SelectedItem == null) continue;
                        value = ((KeyValuePair<object, string>)((ComboBox)field.Value).SelectedItem).Key;
                    }
                    else value = field.Value.Text;
                    // An enum field is rebuilt from its number with Enum.ToObject; any other value
                    // goes through Convert.ChangeType, so "8080" becomes an int port, while "abc"
                    // throws and shows the message.
                    info.SetValue(null, info.FieldType.IsEnum ? Enum.ToObject(info.FieldType, Convert.ToInt32(value)) : Convert.ChangeType(value, info.FieldType));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Niepoprawna wartość: " + ex.Message, Text);
                return;
            }
            List<TypyDokumentowInt> types = new List<TypyDokumentowInt>();
            foreach (TypyDokumentowInt type in _documentsTypes.CheckedItems) types.Add(type);
            // With nothing checked, the stored document types are left as they were.
            if (types.Count > 0)
            {
                Parametry.DocumentsTypes = new DocumentsTypesAsString().ConvertToString(types.ToArray());
            }
            Parametry.SaveParameters();
            DialogResult = DialogResult.OK;
        }
    }
}
