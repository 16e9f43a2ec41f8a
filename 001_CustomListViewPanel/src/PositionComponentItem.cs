/*
 * Holds the text and look of one label in a row: text, font size, style, alignment and colour. The
 * defaults are empty text, size 8, regular style, top-left alignment and the control text colour.
 */
using System.Drawing;

namespace CustomListViewPanel
{
    public class PositionComponentItem
    {
        public string Text { get; set; }
        public int FontSize { get; set; }
        public FontStyle FontStyle { get; set; }
        public ContentAlignment Aligment { get; set; }
        public System.Drawing.Color ForeColor { get; set; }

        public PositionComponentItem()
        {
            this.Text = string.Empty;
            this.FontSize = 8;
            this.FontStyle = FontStyle.Regular;
            this.Aligment = ContentAlignment.TopLeft;
            this.ForeColor = SystemColors.ControlText;
        }
    }
}
