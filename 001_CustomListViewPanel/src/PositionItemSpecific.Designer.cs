using CustomListViewPanelViewPanel.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CustomListViewPanel
{
    partial class PositionItemSpecific
    {
        private int _indentationSize;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public PositionItemSpecific(SpecificPositionComponent item)
        {
            InitializeComponent();
            this.Click += new System.EventHandler(item_Click);
            _indentationSize = item.IndentationSize;
            SetItems(item.Items);
        }
        private void SetItems(Dictionary<PositionComponentItem, PositionComponentItem> items)
        {

            if (items.Count == 0)
            {
                return;
            }
            int componentSize = CalculateComponentSize(items.Count);

            foreach (var item in items)
            {
                SetItem(item, componentSize);
            }
        }
        private int CalculateComponentSize(int itemsCount)
        {
            int clientWidth = this.Width - _indentationSize;
            int componentSize = clientWidth / itemsCount;
            return componentSize;
        }
        private void SetItem(KeyValuePair<PositionComponentItem, PositionComponentItem> item, int componentSize)
        {
            int componentIndex = this.Controls.Count;

            SpecificComponent specificPositionItem = new SpecificComponent(item, componentSize);
            specificPositionItem.Click += new EventHandler(item_Click);
            specificPositionItem.KeyDown += new KeyEventHandler(item_KeyDown);
            specificPositionItem.Location = new Point(componentIndex * specificPositionItem.Width + _indentationSize, 0);
            specificPositionItem.BringToFront();

            this.Controls.Add(specificPositionItem);
        }
        public void SetBackColor(Color color)
        {
            this.BackColor = color;
            foreach (SpecificComponent component in this.Controls)
            {
                component.SetColor(color);
            }

        }
      
        public event EventHandler Clicked;
        public event KeyEventHandler KeyPressed;
        private void item_KeyDown(object sender, KeyEventArgs e)
        {
            if (KeyPressed != null)
            {
                KeyPressed(this, e);
            }
        }



        private void item_Click(object sender, EventArgs e)
        {
            if (Clicked != null)
            {
                Clicked(this, null);
            }
        }
    
        public void SetWidth(int size)
        {
            this.Width = size;
            ResizeAndRelocateControls();
        }
        private void ResizeAndRelocateControls()
        {
            int itemsCount = this.Controls.Count;
            if (itemsCount == 0)
            {
                return;
            }
            int componentSize = CalculateComponentSize(itemsCount);
            int index = 0;
            foreach (SpecificComponent component in this.Controls)
            {
                component.Width = componentSize;
                component.Location = new Point(index * componentSize + _indentationSize, 0);
                index++;
            }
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
            // PositionItemSpecific
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "PositionItemSpecific";
            this.Size = new System.Drawing.Size(220, 28);
			this.ResumeLayout(false);

        }




        #endregion
    }
}
