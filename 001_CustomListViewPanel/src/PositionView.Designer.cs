using CustomListViewPanelViewPanel.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CustomListViewPanel
{
    partial class PositionView
    {

        private Color _defaultColor;
        private Color _highlightColor;
        private Color _borderColor;
        public int Id { get; set; }
        /// <summary>
        /// Задаёт цвета контрола: по умолчанию, подсветки и рамки
        /// </summary>
        private void SetControlsColors()
        {
            _defaultColor = Color.FromArgb(255, 255, 255);
            _highlightColor = Color.FromArgb(224, 224, 224);
            _borderColor = Color.FromArgb(255, 255, 204);



        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public PositionView(List<IPositionComponent> Items)
        {
            InitializeComponent();
            SetControlsColors();
            SetItems(Items);
        }

        private void SetItems(List<IPositionComponent> Items)
        {
            foreach (IPositionComponent item in Items)
            {
                if (item.GetType() == typeof(UsuallPositionComponent))
                {
                    PositionItemUsuall posItem = new PositionItemUsuall((UsuallPositionComponent)item);
                    AddItem(posItem);
                }
                else if (item.GetType() == typeof(SpecificPositionComponent))
                {
                    PositionItemSpecific posItem = new PositionItemSpecific((SpecificPositionComponent)item);
                    AddItem(posItem);

                }
            }
        }

        private void AddItem(IPositionItem itemq)
        {
            UserControl item = (UserControl)itemq;
            int componentIndex = this.Controls.Count;

            item.Location = new Point(0, this.Height);
            this.Height += item.Height;

            itemq.Clicked += new EventHandler(item_Click);
            itemq.KeyPressed += new KeyEventHandler(item_KeyDown);
            this.Controls.Add(item);
        }

        public EventHandler Clicked;
        public KeyEventHandler KeyPressed;
        private void item_KeyDown(object sender, KeyEventArgs e)
        {
            if (KeyPressed != null)
                KeyPressed(this, e);
        }

        private void item_Click(object sender, EventArgs e)
        {
            if (Clicked != null)
                Clicked(this, null);
        }
        public void MakeBorder()
        {
            _defaultColor = _borderColor;
            SetColor(_defaultColor);
        }
        public void TurnOnHighlight()
        {
            SetColor(_highlightColor);
        }
        public void TurnOffHighlight()
        {
            SetColor(_defaultColor);
        }
        private void SetColor(Color color)
        {
            this.BackColor = color;
            foreach (IPositionItem item in this.Controls)
            {
                item.SetBackColor(color);
            }
        }
        public void SetWidth(int width)
        {
            this.Width = width;
            foreach (IPositionItem item in this.Controls)
            {
                item.SetWidth(width);
            }
        }
        private void PositionView_Click(object sender, EventArgs e)
        {
            if (Clicked != null)
                Clicked(this, null);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PositionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "PositionView";
            this.Size = new System.Drawing.Size(220, 0);
            this.Click += new System.EventHandler(this.PositionView_Click);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
