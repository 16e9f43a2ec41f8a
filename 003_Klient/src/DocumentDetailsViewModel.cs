/*
 * Builds the column headers, column widths and list rows that show a document's positions in a
 * ListView, in the layout picked by a stored display setting. The constructor reads the setting
 * once and converts it to a DisplayingProductsOnListSettings value. That value picks both the
 * header and width arrays and the order of each row's subitems. The headers start with an Id
 * column of width 0. Each row puts the position Id in the item text and the other six values in
 * subitems that follow the header order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Klient.Klasy;

namespace Klient
{
    public class DocumentDetailsViewModel
    {
        #region Fields

        /// <summary>
        /// Captured once at construction, so later changes to the stored parameter are not picked
        /// up by this instance.
        /// </summary>
        DisplayingProductsOnListSettings _displayingProductSetting;
        string[] _columns = new string[0];
        int[] _columnsSizes = new int[0];

        readonly string[] columnsNameVariant = new string[] { "Id", "Nazwa", "Ilość", "C.Netto", "C.Brutto", "Kod", "Symbol" };
        readonly string[] columnsSymbolVariant = new string[] { "Id", "Symbol", "Ilość", "C.Netto", "C.Brutto", "Kod", "Nazwa" };
        readonly string[] columnsSymbolNameVariant = new string[] { "Id", "Symbol", "Nazwa", "Ilość", "C.Netto", "C.Brutto", "Kod" };
        readonly string[] columnsNameSymbolVariant = new string[] { "Id", "Nazwa", "Symbol", "Ilość", "C.Netto", "C.Brutto", "Kod" };

        /// <summary>
        /// Widths line up with the header arrays by index, and the first entry, 0, belongs to the
        /// Id column. Single-field layouts give the leading name or symbol 180, while two-field
        /// layouts split it as 90 and 90.
        /// </summary>
        readonly int[] columnsSizes1Variant = new int[] { 0, 180, 80, 80, 80, 120, 120 };
        readonly int[] columnsSizes2Variant = new int[] { 0, 90, 90, 80, 80, 120, 120 };

        #endregion

        public DocumentDetailsViewModel()
        {
            _displayingProductSetting = GetSetting();
            InitColumns(_displayingProductSetting);
        }

        #region Columns

        private DisplayingProductsOnListSettings GetSetting()
        {
            int settingValue = Parametry.DisplayingProductsSettings;
            DisplayingProductsSettings displayingProductsSettings = new DisplayingProductsSettings();

            return displayingProductsSettings.GetSettingFromInt(settingValue);
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that changes its elements also changes the
        /// shared readonly variant.
        /// </summary>
        public string[] GetColumns()
        {
            return _columns;
        }

        public int[] GetColumnsSizes()
        {
            return _columnsSizes;
        }

        /// <summary>
        /// A setting outside the four handled values leaves both arrays empty, so the list shows no
        /// columns.
        /// </summary>
        private void InitColumns(DisplayingProductsOnListSettings settings)
        {
            string[] columns = new string[0];
            int[] sizes = new int[0];

            switch (settings)
            {
                case DisplayingProductsOnListSettings.Name:
                    {
                        columns = columnsNameVariant;
                        sizes = columnsSizes1Variant;
                        break;
                    }
                case DisplayingProductsOnListSettings.Symbol:
                    {
                        columns = columnsSymbolVariant;
                        sizes = columnsSizes1Variant;
                        break;
                    }
                case DisplayingProductsOnListSettings.Symbol_Name:
                    {
                        columns = columnsSymbolNameVariant;
                        sizes = columnsSizes2Variant;
                        break;
                    }
                case DisplayingProductsOnListSettings.Name_Symbol:
                    {
                        columns = columnsNameSymbolVariant;
                        sizes = columnsSizes2Variant;
                        break;
                    }
            }

            _columns = columns;
            _columnsSizes = sizes;
        }

        #endregion
        #region Items

        /// <summary>
        /// Every row uses the setting captured at construction, so the rows match the arrays
        /// returned by GetColumns.
        /// </summary>
        public List<ListViewItem> GetListViewItemsFromPositions(List<Pozycja> positions)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            ListViewItem item;
            foreach (Pozycja position in positions)
            {
                item = GetListViewItemFromPosition(position, _displayingProductSetting);
                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// The subitem order in each case mirrors the matching header array after Id, and an
        /// unhandled setting yields a row with only the Id text. Example: for Symbol_Name the
        /// subitems are Symbol, Nazwa, quantity, net price, gross price and barcode.
        /// </summary>
        public ListViewItem GetListViewItemFromPosition(Pozycja position, DisplayingProductsOnListSettings settings)
        {
            ListViewItem item = new ListViewItem();
            item.Text = position.Id.ToString();

            string[] values = new string[0];
            switch (settings)
            {
                case DisplayingProductsOnListSettings.Symbol:
                    {
                        values = new string[] { position.Symbol, position.Ilosc.ToString(), position.CenaNetto.ToString(), position.CenaBrutto.ToString(), position.Barcode, position.Nazwa };
                        break;
                    }
                case DisplayingProductsOnListSettings.Name:
                    {
                        values = new string[] { position.Nazwa, position.Ilosc.ToString(), position.CenaNetto.ToString(), position.CenaBrutto.ToString(), position.Barcode, position.Symbol };
                        break;
                    }
                case DisplayingProductsOnListSettings.Symbol_Name:
                    {
                        values = new string[] { position.Symbol, position.Nazwa, position.Ilosc.ToString(), position.CenaNetto.ToString(), position.CenaBrutto.ToString(), position.Barcode };
                        break;
                    }
                case DisplayingProductsOnListSettings.Name_Symbol:
                    {
                        values = new string[] { position.Nazwa, position.Symbol, position.Ilosc.ToString(), position.CenaNetto.ToString(), position.CenaBrutto.ToString(), position.Barcode };
                        break;
                    }
            }

            foreach (string value in values)
            {
                item.SubItems.Add(value);
            }

            return item;
        }

        #endregion
    }
}
