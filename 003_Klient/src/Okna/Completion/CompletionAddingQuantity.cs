/*
 * A view for entering a quantity. It shows a product's barcode, name, symbol and documented
 * quantity, and takes an amount from an on-screen picture-box keypad or from the device keyboard.
 * All bindings update on property change, so the view model's QuantityToAdd follows the text box.
 * Enter parses that value and runs the update command with it, and Esc runs the return command.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Klient.BazaDanych.Repositories;
using Klient.Interfaces;
using Microsoft.WindowsCE.Forms;
using Klient.ViewModel.Completion;

namespace Klient.Okna.Completion
{
    public class CompletionAddingQuantity : UserControl, IView
    {
        #region Pola prywatne
        /// <summary>
        /// Soft input panel shown or hidden by the keyboard button.
        /// </summary>
        readonly InputPanel _inputPanel = new InputPanel();
        private CompletionAddingQuantityViewModel _viewModel;
        #endregion

        #region Akcesory i mutatory
        #endregion

        #region Zdarzenia
        #endregion

        #region Konstruktory
        public CompletionAddingQuantity(CompletionAddingQuantityViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            // The view model gets this view before the bindings are made; InitializeComponent must
            // run first because the bindings need the controls it creates.
            _viewModel.SetViewReference(this);
            
            _inputPanel = new InputPanel();

            InitControlsAndComponents();
            Klient.Common.BindingRefresher.Attach(this, _viewModel);

        }
        #endregion

        #region Metody publiczne
        #endregion

        #region Metody prywatne

        private void InitControlsAndComponents()
        {
            labelBarcode.DataBindings.Add("Text", _viewModel, "Barcode", true,
              DataSourceUpdateMode.OnPropertyChanged);
            labelName.DataBindings.Add("Text", _viewModel, "ProductName", true,
                  DataSourceUpdateMode.OnPropertyChanged);
            labelSymbol.DataBindings.Add("Text", _viewModel, "ProductSymbol", true,
              DataSourceUpdateMode.OnPropertyChanged);
            labelQuantityOnDocument.DataBindings.Add("Text", _viewModel, "ProductQuantityOnDocument", true,
             DataSourceUpdateMode.OnPropertyChanged);
            textBoxQuantity.DataBindings.Add("Text", _viewModel, "QuantityToAdd", true,
             DataSourceUpdateMode.OnPropertyChanged);


            // The commands are kept in the picture boxes' Tag and passed back to
            // _viewModel.Execute by the Enter and Esc handlers.
            pictureBoxEnter.Tag = _viewModel.UpdatePositionCommand;
            pictureBoxESC.Tag = _viewModel.ReturnCommand;
        }

        private string textBoxQuantityPrev = "";
        private void SetFocusToTextboxQuantity()
        {
            textBoxQuantity.Focus();
        }

        private void TextboxQuantitySelectAll()
        {
            textBoxQuantity.SelectAll();
        }

        private void pictureKey_Click(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            // Digit keys are named p0 to p9, so dropping the first character of the name gives the
            // digit, for example "p7" gives "7"; renaming them changes what is typed.
            string key = pb.Name.Remove(0, 1);
            // Any selection, such as the full selection left by RefreshView, makes the key replace
            // the whole text. Otherwise the digit is appended at the end whatever the caret
            // position, so "12" becomes "125".
            if(textBoxQuantity.SelectedText.Length > 0)
            {
                textBoxQuantity.Text = key;
                textBoxQuantity.SelectionStart = textBoxQuantity.TextLength;
            }
            else
            {
            textBoxQuantity.Text = textBoxQuantity.Text + key;
            textBoxQuantity.SelectionStart = textBoxQuantity.TextLength;
            }
            SetFocusToTextboxQuantity();

        }

        private void pictureBoxESC_Click(object sender, EventArgs e)
        {
            Return();
        }

        private void Return()
        {
            _viewModel.Execute(pictureBoxESC.Tag, null);
        }

        private void pictureBoxBksp_Click(object sender, EventArgs e)
        {
            // Any selection clears the whole text; otherwise the last character is removed, and
            // empty text is left as it is.
            if(textBoxQuantity.SelectedText.Length > 0)
            {
                textBoxQuantity.Text = string.Empty;
                return;
            }
            if (textBoxQuantity.Text.Length > 0)
            {
                textBoxQuantity.Text = textBoxQuantity.Text.Substring(0, textBoxQuantity.Text.Length - 1);
                textBoxQuantity.SelectionStart = textBoxQuantity.TextLength;
            }
        }

        private void pictureBoxPoint_Click(object sender, EventArgs e)
        {
            if (textBoxQuantity.SelectedText.Length > 0)
            {
                textBoxQuantity.Text = ".";
                textBoxQuantity.SelectionStart = textBoxQuantity.TextLength;
                return;
            }
            // A point is appended only if there is none yet, so the text holds at most one; with a
            // selection, the text is replaced by a lone point.
            if (textBoxQuantity.Text.IndexOf(".") == -1)
            {
                textBoxQuantity.Text = textBoxQuantity.Text + ".";
                textBoxQuantity.SelectionStart = textBoxQuantity.TextLength;
            }
        }

        private void pictureBoxEnter_Click(object sender, EventArgs e)
        {
            Execute();
        }

        /// <summary>
        /// Empty or unparseable text, including a lone ".", is sent as 0 rather than throwing. The
        /// keypad writes a point, so the text is read with the point whatever the device culture.
        /// </summary>
        private void Execute()
        {
            decimal quantity = 0;
            try
            {
                // Reads the bound view-model property rather than the text box; the
                // OnPropertyChanged binding keeps the two in step.
                quantity = Decimal.Parse(_viewModel.QuantityToAdd, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                quantity = 0;
            }
            _viewModel.Execute(pictureBoxEnter.Tag, quantity);
        }

        private void pictureBoxKeyboard_Click(object sender, EventArgs e)
        {
            _inputPanel.Enabled = !_inputPanel.Enabled;            
        }

        private void TurnOffInputPanel()
        {
            _inputPanel.Enabled = false;
        }

        /// <summary>
        /// Set by the key handler when a keystroke is rejected, together with textBoxQuantityPrev;
        /// the next TextChanged restores that text and clears the flag.
        /// </summary>
        private bool isFaulttextBoxQuantity = false;
        /// <summary>
        /// Wired to both the text box and the control itself. Keys are not cancelled: a rejected
        /// character still reaches the text and is then undone in textBoxQuantity_TextChanged.
        /// </summary>
        private void textBoxQuantity_KeyPress(object sender, KeyPressEventArgs e)
        {
            string txt = textBoxQuantity.Text;
            // Esc runs the return command but does not return, so it also goes through the checks
            // below.
            if (e.KeyChar == (char)27)
            {
                Return();
            }
            if (e.KeyChar == (char)13)
            {
                Execute();
                return;
            }
            // Rejected keys are any non-digit except backspace (8) and '.' (46), plus a second
            // '.'. For example, '.' typed into "1.5" saves "1.5", the box briefly reads "1.5.",
            // and the text-changed handler restores "1.5".
            if (!Char.IsNumber(e.KeyChar))
            {
                //backspace
                if (e.KeyChar !=(char)8 && e.KeyChar != (char)46)
                {
                    textBoxQuantityPrev = txt;
                    isFaulttextBoxQuantity = true;
                }
                //przecinek/kropka
                if ((e.KeyChar == (char)46) && (txt.IndexOf('.') >= 0))
                {
                    textBoxQuantityPrev = txt;
                    isFaulttextBoxQuantity = true;
                }
            }
        }

        public void RefreshView()
        {
            // Focus first, then select all, so the next keypad digit replaces the current amount.
            SetFocusToTextboxQuantity();
            TextboxQuantitySelectAll();
        }


        #endregion

        public object GetBindingContext()
        {
            return _viewModel;
        }

        private void textBoxQuantity_TextChanged(object sender, EventArgs e)
        {
            // Restores the text saved before the rejected key and selects all of it, so the next
            // digit replaces it; the flag is cleared on every text change.
            if (isFaulttextBoxQuantity)
            {
                textBoxQuantity.Text = textBoxQuantityPrev;
                textBoxQuantity.Select(0, textBoxQuantity.Text.Length);
            }
            isFaulttextBoxQuantity = false;
        }

        #region Kontrolki
        private System.ComponentModel.IContainer components;
        private Panel panel3;
        private PictureBox pictureBoxEnter;
        private PictureBox pictureBoxPoint;
        private PictureBox pictureBoxBksp;
        private PictureBox pictureBoxESC;
        private PictureBox p9;
        private PictureBox p8;
        private PictureBox p7;
        private PictureBox pictureBoxKeyboard;
        private PictureBox p6;
        private PictureBox p0;
        private PictureBox p5;
        private PictureBox p4;
        private PictureBox p3;
        private PictureBox p2;
        private PictureBox p1;
        public Label labelQuantityOnDocument;
        private Label label3;
        private Label label2;
        private TextBox textBoxQuantity;
        private Label labelBarcode;
        private Label labelSymbol;
        public Label labelName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletionAddingQuantity));
            this.panel3 = new Panel();
            this.pictureBoxEnter = new PictureBox();
            this.pictureBoxPoint = new PictureBox();
            this.pictureBoxBksp = new PictureBox();
            this.pictureBoxESC = new PictureBox();
            this.p9 = new PictureBox();
            this.p8 = new PictureBox();
            this.p7 = new PictureBox();
            this.pictureBoxKeyboard = new PictureBox();
            this.p6 = new PictureBox();
            this.p0 = new PictureBox();
            this.p5 = new PictureBox();
            this.p4 = new PictureBox();
            this.p3 = new PictureBox();
            this.p2 = new PictureBox();
            this.p1 = new PictureBox();
            this.labelQuantityOnDocument = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.textBoxQuantity = new TextBox();
            this.labelBarcode = new Label();
            this.labelSymbol = new Label();
            this.labelName = new Label();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(192, 224, 255);
            this.panel3.Controls.Add(this.pictureBoxEnter);
            this.panel3.Controls.Add(this.pictureBoxPoint);
            this.panel3.Controls.Add(this.pictureBoxBksp);
            this.panel3.Controls.Add(this.pictureBoxESC);
            this.panel3.Controls.Add(this.p9);
            this.panel3.Controls.Add(this.p8);
            this.panel3.Controls.Add(this.p7);
            this.panel3.Controls.Add(this.pictureBoxKeyboard);
            this.panel3.Controls.Add(this.p6);
            this.panel3.Controls.Add(this.p0);
            this.panel3.Controls.Add(this.p5);
            this.panel3.Controls.Add(this.p4);
            this.panel3.Controls.Add(this.p3);
            this.panel3.Controls.Add(this.p2);
            this.panel3.Controls.Add(this.p1);
            this.panel3.Location = new Point(0, 153);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(240, 126);
            // 
            // pictureBoxEnter
            // 
            this.pictureBoxEnter.Image = ((Image)(resources.GetObject("pictureBoxEnter.Image")));
            this.pictureBoxEnter.Location = new Point(196, 86);
            this.pictureBoxEnter.Name = "pictureBoxEnter";
            this.pictureBoxEnter.Size = new Size(42, 36);
            this.pictureBoxEnter.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxEnter.Click += new EventHandler(this.pictureBoxEnter_Click);
            // 
            // pictureBoxPoint
            // 
            this.pictureBoxPoint.Image = ((Image)(resources.GetObject("pictureBoxPoint.Image")));
            this.pictureBoxPoint.Location = new Point(98, 86);
            this.pictureBoxPoint.Name = "pictureBoxPoint";
            this.pictureBoxPoint.Size = new Size(42, 36);
            this.pictureBoxPoint.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxPoint.Click += new EventHandler(this.pictureBoxPoint_Click);
            // 
            // pictureBoxBksp
            // 
            this.pictureBoxBksp.Image = ((Image)(resources.GetObject("pictureBoxBksp.Image")));
            this.pictureBoxBksp.Location = new Point(50, 86);
            this.pictureBoxBksp.Name = "pictureBoxBksp";
            this.pictureBoxBksp.Size = new Size(42, 36);
            this.pictureBoxBksp.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxBksp.Click += new EventHandler(this.pictureBoxBksp_Click);
            // 
            // pictureBoxESC
            // 
            this.pictureBoxESC.Image = ((Image)(resources.GetObject("pictureBoxESC.Image")));
            this.pictureBoxESC.Location = new Point(2, 86);
            this.pictureBoxESC.Name = "pictureBoxESC";
            this.pictureBoxESC.Size = new Size(42, 36);
            this.pictureBoxESC.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxESC.Click += new EventHandler(this.pictureBoxESC_Click);
            // 
            // p9
            // 
            this.p9.Image = ((Image)(resources.GetObject("p9.Image")));
            this.p9.Location = new Point(146, 44);
            this.p9.Name = "p9";
            this.p9.Size = new Size(42, 36);
            this.p9.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p9.Click += new EventHandler(this.pictureKey_Click);
            // 
            // p8
            // 
            this.p8.Image = ((Image)(resources.GetObject("p8.Image")));
            this.p8.Location = new Point(98, 44);
            this.p8.Name = "p8";
            this.p8.Size = new Size(42, 36);
            this.p8.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p8.Click += new EventHandler(this.pictureKey_Click);
            // 
            // p7
            // 
            this.p7.Image = ((Image)(resources.GetObject("p7.Image")));
            this.p7.Location = new Point(50, 44);
            this.p7.Name = "p7";
            this.p7.Size = new Size(42, 36);
            this.p7.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p7.Click += new EventHandler(this.pictureKey_Click);
            // 
            // pictureBoxKeyboard
            // 
            this.pictureBoxKeyboard.Image = ((Image)(resources.GetObject("pictureBoxKeyboard.Image")));
            this.pictureBoxKeyboard.Location = new Point(144, 93);
            this.pictureBoxKeyboard.Name = "pictureBoxKeyboard";
            this.pictureBoxKeyboard.Size = new Size(48, 28);
            this.pictureBoxKeyboard.Click += new EventHandler(this.pictureBoxKeyboard_Click);
            // 
            // p6
            // 
            this.p6.Image = ((Image)(resources.GetObject("p6.Image")));
            this.p6.Location = new Point(2, 44);
            this.p6.Name = "p6";
            this.p6.Size = new Size(42, 36);
            this.p6.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p6.Click += new EventHandler(this.pictureKey_Click);
            // 
            // p0
            // 
            this.p0.Image = ((Image)(resources.GetObject("p0.Image")));
            this.p0.Location = new Point(196, 44);
            this.p0.Name = "p0";
            this.p0.Size = new Size(42, 36);
            this.p0.Click += new EventHandler(this.pictureKey_Click);
            // 
            // p5
            // 
            this.p5.Image = ((Image)(resources.GetObject("p5.Image")));
            this.p5.Location = new Point(196, 2);
            this.p5.Name = "p5";
            this.p5.Size = new Size(42, 36);
            this.p5.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p5.Click += new EventHandler(this.pictureKey_Click);
            // 
            // p4
            // 
            this.p4.Image = ((Image)(resources.GetObject("p4.Image")));
            this.p4.Location = new Point(146, 2);
            this.p4.Name = "p4";
            this.p4.Size = new Size(42, 36);
            this.p4.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p4.Click += new EventHandler(this.pictureKey_Click);
            // 
            // p3
            // 
            this.p3.Image = ((Image)(resources.GetObject("p3.Image")));
            this.p3.Location = new Point(98, 2);
            this.p3.Name = "p3";
            this.p3.Size = new Size(42, 36);
            this.p3.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p3.Click += new EventHandler(this.pictureKey_Click);
            // 
            // p2
            // 
            this.p2.Image = ((Image)(resources.GetObject("p2.Image")));
            this.p2.Location = new Point(50, 2);
            this.p2.Name = "p2";
            this.p2.Size = new Size(42, 36);
            this.p2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p2.Click += new EventHandler(this.pictureKey_Click);
            // 
            // p1
            // 
            this.p1.Image = ((Image)(resources.GetObject("p1.Image")));
            this.p1.Location = new Point(2, 2);
            this.p1.Name = "p1";
            this.p1.Size = new Size(42, 36);
            this.p1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.p1.Click += new EventHandler(this.pictureKey_Click);
            // 
            // labelQuantityOnDocument
            // 
            this.labelQuantityOnDocument.BackColor = Color.PaleGoldenrod;
            this.labelQuantityOnDocument.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelQuantityOnDocument.ForeColor = Color.Red;
            this.labelQuantityOnDocument.Location = new Point(1, 125);
            this.labelQuantityOnDocument.Name = "labelQuantityOnDocument";
            this.labelQuantityOnDocument.Size = new Size(138, 23);
            this.labelQuantityOnDocument.Text = "label6";
            this.labelQuantityOnDocument.TextAlign = ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Location = new Point(167, 104);
            this.label3.Name = "label3";
            this.label3.Size = new Size(46, 20);
            this.label3.Text = "Dodaj:";
            // 
            // label2
            // 
            this.label2.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.label2.Location = new Point(1, 107);
            this.label2.Name = "label2";
            this.label2.Size = new Size(103, 16);
            this.label2.Text = "Skompletowano:";
            this.label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // textBoxQuantity
            // 
            this.textBoxQuantity.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.textBoxQuantity.Location = new Point(167, 125);
            this.textBoxQuantity.Name = "textBoxQuantity";
            this.textBoxQuantity.Size = new Size(69, 24);
            this.textBoxQuantity.TabIndex = 31;
            this.textBoxQuantity.TextChanged += new EventHandler(this.textBoxQuantity_TextChanged);
            this.textBoxQuantity.KeyPress += new KeyPressEventHandler(this.textBoxQuantity_KeyPress);
            // 
            // labelBarcode
            // 
            this.labelBarcode.BackColor = Color.FromArgb(192, 224, 255);
            this.labelBarcode.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelBarcode.Location = new Point(77, 2);
            this.labelBarcode.Name = "labelBarcode";
            this.labelBarcode.Size = new Size(159, 16);
            this.labelBarcode.Text = "kod kreskowy";
            this.labelBarcode.TextAlign = ContentAlignment.TopRight;
            // 
            // labelSymbol
            // 
            this.labelSymbol.BackColor = Color.FromArgb(255, 255, 192);
            this.labelSymbol.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelSymbol.Location = new Point(0, 75);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new Size(240, 22);
            this.labelSymbol.Text = "symbol";
            // 
            // labelName
            // 
            this.labelName.BackColor = Color.FromArgb(255, 255, 192);
            this.labelName.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelName.Location = new Point(0, 24);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(240, 50);
            this.labelName.Text = "nazwa";
            // 
            // CompletionAddingQuantity
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(192, 224, 255);
            this.Controls.Add(this.labelBarcode);
            this.Controls.Add(this.labelSymbol);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelQuantityOnDocument);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxQuantity);
            this.Controls.Add(this.panel3);
            this.Name = "CompletionAddingQuantity";
            this.Size = new Size(240, 280);
            this.KeyPress += new KeyPressEventHandler(this.textBoxQuantity_KeyPress);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
