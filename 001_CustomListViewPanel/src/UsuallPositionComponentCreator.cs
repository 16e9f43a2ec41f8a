/*
 * Builds a single key/value UsuallPositionComponent from flat settings. Key and value each become
 * their own PositionComponentItem, and the indentation is copied as is. The defaults are empty
 * text, size 10, regular style, top-left alignment, the control text colour and no indentation,
 * and a caller overrides only what it needs. Each call to Get creates new item objects, so later
 * changes to the creator do not reach a component that was already returned.
 */
namespace CustomListViewPanel
{
    using System;
    using System.Drawing;

    public class UsuallPositionComponentCreator
    {
        public string KeyText { get; set; }

        public int KeyFontSize { get; set; }

        public FontStyle KeyFontStyle { get; set; }

        public ContentAlignment KeyAligment { get; set; }

        public System.Drawing.Color KeyForeColor { get; set; }

        public string ValueText { get; set; }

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

        public UsuallPositionComponentCreator()
        {
            this.KeyText = this._defaultText;
            this.KeyFontSize = this._defaultFontSize;
            this.KeyFontStyle = this._defaultFontStyle;
            this.KeyAligment = this._defaultAligment;
            this.KeyForeColor = this._defaultForeColor;
            this.ValueText = this._defaultText;
            this.ValueFontSize = this._defaultFontSize;
            this.ValueFontStyle = this._defaultFontStyle;
            this.ValueAligment = this._defaultAligment;
            this.ValueForeColor = this._defaultForeColor;
            this.IndentationSize = this._defaultIndentationSize;
        }

        public UsuallPositionComponent Get()
        {
            // The key and value styles are independent, so a row can show its key and value in
            // different fonts or colours.
            UsuallPositionComponent result = new UsuallPositionComponent
            {
                Key = new PositionComponentItem
                {
                    Text = KeyText,
                    Aligment = KeyAligment,
                    FontSize = KeyFontSize,
                    FontStyle = KeyFontStyle,
                    ForeColor = KeyForeColor,
                },
                Value = new PositionComponentItem
                {
                    Text = ValueText,
                    Aligment = ValueAligment,
                    FontSize = ValueFontSize,
                    FontStyle = ValueFontStyle,
                    ForeColor = ValueForeColor,
                },
                IndentationSize = IndentationSize,
            };
            return result;
        }
    }
}
