/*
 * Borderless, topmost form for choosing a product's measurement unit. On load it fills the combo
 * box with a placeholder at index 0, followed by the unit ids from the view model. OK passes the
 * selected item's text to the view model and closes with DialogResult.OK. Return closes with
 * Cancel and leaves the view model untouched. The caller reads the choice back through
 * GetViewModel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Klient.BazaDanych.Models;
using Klient.ViewModel;
using Klient.Interfaces;

namespace Klient.Okna
{
    public class SelectProductUnit : Form
    {
        private IContainer components;
        private ComboBox comboBoxSelectUnit;
        private Button buttonOk;
        private Button buttonReturn;
        private Panel panel1;
        private Label label4;
        private Panel panel2;
        private Label label1;
        private Klient.ViewModel.SelectProductUnitViewModel _viewModel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBoxSelectUnit = new System.Windows.Forms.ComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonReturn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxSelectUnit
            // 
            this.comboBoxSelectUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.comboBoxSelectUnit.Location = new System.Drawing.Point(7, 86);
            this.comboBoxSelectUnit.Name = "comboBoxSelectUnit";
            this.comboBoxSelectUnit.Size = new System.Drawing.Size(226, 26);
            this.comboBoxSelectUnit.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.White;
            this.buttonOk.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.buttonOk.Location = new System.Drawing.Point(130, 7);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 50);
            this.buttonOk.TabIndex = 15;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonReturn
            // 
            this.buttonReturn.BackColor = System.Drawing.Color.White;
            this.buttonReturn.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.buttonReturn.Location = new System.Drawing.Point(10, 7);
            this.buttonReturn.Name = "buttonReturn";
            this.buttonReturn.Size = new System.Drawing.Size(100, 50);
            this.buttonReturn.TabIndex = 21;
            this.buttonReturn.Text = "Wróć";
            this.buttonReturn.Click += new System.EventHandler(this.buttonReturn_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 54);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(36, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(169, 29);
            this.label4.Text = "Wybór jednostki";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.SteelBlue;
            this.panel2.Controls.Add(this.buttonReturn);
            this.panel2.Controls.Add(this.buttonOk);
            this.panel2.Location = new System.Drawing.Point(0, 255);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 65);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(10, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Jednostka:";
            // 
            // SelectProductUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBoxSelectUnit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProductUnit";
            this.Text = "SelectProductUnit";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SelectProductUnit_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public SelectProductUnit(SelectProductUnitViewModel viewModel)
        {
            // The Load handler reads _viewModel, so it must be set before the form is shown.
            _viewModel = viewModel;
            InitializeComponent();
        }

        public SelectProductUnitViewModel GetViewModel()
        {
            return _viewModel;
        }

        private void SelectProductUnit_Load(object sender, EventArgs e)
        {
            LoadUnits();
        }

        private void LoadUnits()
        { 
            // If the user presses OK without choosing a unit, SetSelectedUnit receives this
            // placeholder's text.
            comboBoxSelectUnit.Items.Add("- Wybierz jednostkę -");
            foreach (MeasurmentUnit unit in _viewModel.GetMeasurmentsUnits())
            {
                comboBoxSelectUnit.Items.Add(unit.Id);
            }

            comboBoxSelectUnit.SelectedIndex = 0;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Typed text that matches no unit leaves no selected item, and like the placeholder it
            // selects no unit.
            string selectedUnit = Convert.ToString(comboBoxSelectUnit.SelectedItem);
            _viewModel.SetSelectedUnit(selectedUnit);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonReturn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
