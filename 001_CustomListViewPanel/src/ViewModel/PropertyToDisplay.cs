/*
 * Describes one property of a displayed object: PropertyName is the name looked up by reflection,
 * Text is its label, and the key and value fields set the label styling. The defaults are size 10,
 * regular style, top-left alignment, the control text colour and no indentation.
 */
using System.Drawing;

namespace CustomListViewPanel.ViewModel
{
    using System;

    public class PropertyToDisplay
    {
        public string PropertyName { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// True gives the property its own row; false puts it in the shared block, where only the
        /// first such entry's styling counts.
        /// </summary>
        public bool DisplayHorizontally { get; set; }

        public int KeyFontSize { get; set; }

        public FontStyle KeyFontStyle { get; set; }

        public ContentAlignment KeyAligment { get; set; }

        public System.Drawing.Color KeyForeColor { get; set; }

        public int ValueFontSize { get; set; }

        public FontStyle ValueFontStyle { get; set; }

        public ContentAlignment ValueAligment { get; set; }

        public System.Drawing.Color ValueForeColor { get; set; }

        public int IndentationSize { get; set; }

        #region Default values

        private string _defaultText = String.Empty;
        private int _defaultFontSize = 10;
        private FontStyle _defaultFontStyle = FontStyle.Regular;
        private ContentAlignment _defaultAligment = ContentAlignment.TopLeft;
        private System.Drawing.Color _defaultForeColor = SystemColors.ControlText;
        private int _defaultIndentationSize = 0;

        #endregion

        public PropertyToDisplay()
        {
            this.Text = this._defaultText;
            this.KeyFontSize = this._defaultFontSize;
            this.KeyFontStyle = this._defaultFontStyle;
            this.KeyAligment = this._defaultAligment;
            this.KeyForeColor = this._defaultForeColor;
            this.PropertyName = this._defaultText;
            this.ValueFontSize = this._defaultFontSize;
            this.ValueFontStyle = this._defaultFontStyle;
            this.ValueAligment = this._defaultAligment;
            this.ValueForeColor = this._defaultForeColor;
            this.IndentationSize = this._defaultIndentationSize;
            // Properties default to their own row unless a caller sets this to false.
            this.DisplayHorizontally = true;
        }
    }
}
