/*
 * Turns a label-to-value dictionary into a SpecificPositionComponent whose entries pair a key
 * PositionComponentItem with a value PositionComponentItem. One key style and one value style are
 * applied to every pair. The defaults are size 8, regular style, top-centre alignment, the control
 * text colour and no indentation, so only the fields a caller sets differ from them.
 */
namespace CustomListViewPanel
{
    using System.Drawing;
    using System.Collections.Generic;

    public class SpecificPositionComonentCreator
    {
        /// <summary>
        /// Replaced wholesale by callers; an empty dictionary yields a component with no entries.
        /// </summary>
        public Dictionary<string, string> Items { get; set; }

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

        private string _defaultText = string.Empty;
        private int _defaultFontSize = 8;
        private FontStyle _defaultFontStyle = FontStyle.Regular;
        private ContentAlignment _defaultAligment = ContentAlignment.TopCenter;
        private System.Drawing.Color _defaultForeColor = SystemColors.ControlText;
        private int _defaultIndentationSize = 0;

        #endregion

        public SpecificPositionComonentCreator()
        {
            this.Items = new Dictionary<string, string>();
            this.KeyFontSize = this._defaultFontSize;
            this.KeyFontStyle = this._defaultFontStyle;
            this.KeyAligment = this._defaultAligment;
            this.KeyForeColor = this._defaultForeColor;
            this.ValueFontSize = this._defaultFontSize;
            this.ValueFontStyle = this._defaultFontStyle;
            this.ValueAligment = this._defaultAligment;
            this.ValueForeColor = this._defaultForeColor;
            this.IndentationSize = this._defaultIndentationSize;
        }

        /// <summary>
        /// Each call builds fresh item objects, so repeated calls share nothing with each other or
        /// with this creator.
        /// </summary>
        public SpecificPositionComponent Get()
        {
            Dictionary<PositionComponentItem, PositionComponentItem> objectInformation = new Dictionary<PositionComponentItem, PositionComponentItem>();
            foreach (var item in this.Items)
            {
                PositionComponentItem key = new PositionComponentItem
                {
                    Text = item.Key,
                    Aligment = this.KeyAligment,
                    FontSize = this.KeyFontSize,
                    FontStyle = this.KeyFontStyle,
                    ForeColor = this.KeyForeColor,
                };
                PositionComponentItem value = new PositionComponentItem
                {
                    Text = item.Value,
                    Aligment = this.ValueAligment,
                    FontSize = this.ValueFontSize,
                    FontStyle = this.ValueFontStyle,
                    ForeColor = this.ValueForeColor,
                };
                // The keys are new instances, and PositionComponentItem compares by reference, so
                // no duplicate-key clash arises here; the result has as many entries as Items.
                objectInformation.Add(key, value);
            }
            return new SpecificPositionComponent()
            {
                IndentationSize = IndentationSize,
                Items = objectInformation,
            };
        }
    }
}
