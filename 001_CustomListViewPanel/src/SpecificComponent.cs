namespace CustomListViewPanel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Component displaying specific position informations.
    /// </summary>
    internal class SpecificComponent : UserControl
    {
        private Label labelKey;
        private Label labelValue;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Metoda zwalniajaca komponenty tworzace instancje obiektu.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Metoda inicjujaca wyswietlanie komponentu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelKey = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelKey
            // 
            this.labelKey.BackColor = System.Drawing.Color.Transparent;
            this.labelKey.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelKey.Location = new System.Drawing.Point(0, 0);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(70, 11);
            // 
            // labelValue
            // 
            this.labelValue.BackColor = System.Drawing.Color.Transparent;
            this.labelValue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelValue.Location = new System.Drawing.Point(0, 11);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(70, 12);
            // 
            // SpecificComponent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelKey);
            this.Name = "SpecificComponent";
            this.Size = new System.Drawing.Size(70, 23);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Contructor that initializes compontents with values.
        /// </summary>
        /// <param name="item">Object containing informations about component.</param>
        /// <param name="componentSize">Maximum widith of component.</param>
        public SpecificComponent(
            KeyValuePair<PositionComponentItem, PositionComponentItem> item,
            int componentSize)
        {
            // Runs before the setters so both labels exist; the key and value labels then take the
            // full component width.
            this.InitializeComponent();
            this.Width = componentSize;
            // The key label sits at the top and the value label 11 pixels below it, so one pair
            // fills the 23 pixel height.
            this.SetKey(item.Key, componentSize);
            this.SetValue(item.Value, componentSize);
        }

        /// <summary>
        /// Setting key values.
        /// </summary>
        /// <param name="item">Object containing key informations.</param>
        /// <param name="componentSize">Maximum widith of key.</param>
        public void SetKey(PositionComponentItem item, int componentSize)
        {
            this.labelKey.Text = item.Text;
            this.labelKey.TextAlign = item.Aligment;
            this.labelKey.Width = componentSize;
            // A new Tahoma font is built from the item size and style each call, so the designer
            // font set in InitializeComponent is always replaced.
            this.labelKey.Font = new System.Drawing.Font("Tahoma", item.FontSize, item.FontStyle);
            this.labelKey.ForeColor = item.ForeColor;
        }

        /// <summary>
        /// Setting value values.
        /// </summary>
        /// <param name="item">Obiekt zawierajacy informacje o wartosci.</param>
        /// <param name="componentSize">Szerokosc pola wartosc.</param>
        public void SetValue(PositionComponentItem item, int componentSize)
        {
            // Same rules as SetKey, applied to the lower label.
            this.labelValue.Text = item.Text;
            this.labelValue.TextAlign = item.Aligment;
            this.labelValue.Width = componentSize;
            this.labelValue.Font = new System.Drawing.Font("Tahoma", item.FontSize, item.FontStyle);
            this.labelValue.ForeColor = item.ForeColor;
        }

        /// <summary>
        /// Setting components color.
        /// </summary>
        /// <param name="color">Color</param>
        public void SetColor(Color color)
        {
            // The labels get the same color as the control, so a highlight or border color covers
            // the whole pair.
            this.BackColor = color;
            this.labelKey.BackColor = color;
            this.labelValue.BackColor = color;
        }
    }
}
