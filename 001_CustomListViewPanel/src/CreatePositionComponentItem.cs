/*
 * Builds a PositionComponentItem from the five display settings passed in, copying text,
 * alignment, font size, font style and color onto it.
 */
using System.Drawing;

namespace CustomListViewPanel
{
    class CreatePositionComponentItem
    {
        public PositionComponentItem Get(string Text, int FontSize, FontStyle FontStyle, ContentAlignment Alignment, Color ForeColor)
        {
            PositionComponentItem item = new PositionComponentItem() { Text = Text, Aligment = Alignment, FontSize = FontSize, FontStyle = FontStyle, ForeColor = ForeColor };
            return item;
        }
    }
}
