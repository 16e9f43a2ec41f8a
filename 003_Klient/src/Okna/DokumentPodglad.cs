/*
 * Shows the positions of one document in a list on a small screen and lets the user sort, edit or
 * delete them. The caller sets Dokument before the form loads, and its Kompletacja flag decides
 * the buttons, the starting sort and the sortable columns. Every refill goes through
 * WypelnijListViewDokument, which reads rows from the local database with the current SortColumn
 * and SortOrder, takes columns and items from DocumentDetailsViewModel, scales the widths to the
 * screen and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy;
using Klient.BazaDanych.Repositories;

namespace Klient.Okna
{
    public class DokumentPodglad : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lista;
        private System.Windows.Forms.Button buttonUsun;
        private System.Windows.Forms.Button buttonEdytuj;
        private System.Windows.Forms.Button buttonWroc;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;

        /// <summary>
        /// Column name passed to the position query; set on load and changed by header clicks.
        /// </summary>
        private string SortColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Holds "asc" or "desc"; every sorting header click flips it, so clicking the same header
        /// twice reverses the order.
        /// </summary>
        private string SortOrder
        {
            get;
            set;
        }

        private Klasy.Dokument dokument;

        /// <summary>
        /// Must be assigned before the form is shown, because Load and the click handlers read its
        /// Kompletacja flag and the position query receives it.
        /// </summary>
        public Klasy.Dokument Dokument
        {
            set { dokument = value; }
            get { return dokument; }
        }

        public DokumentPodglad()
        {
            InitializeComponent();
            Klasy.Okno.StanOkna(this);
            new Resize().Form(this);
        }

        /// <summary>
        /// Both buttons start hidden and are then shown per mode. In Kompletacja mode only Edytuj
        /// appears and rows start in id_pozycje order; otherwise both appear and rows start in data
        /// order. The first row is focused and selected so Enter acts on it at once.
        /// </summary>
        private void DokumentPodglad_Load(object sender, EventArgs e)
        {
            buttonEdytuj.Visible = false;
            buttonUsun.Visible = false;

            if (Dokument.Kompletacja == true)
            {
                buttonUsun.Visible = false;
                buttonEdytuj.Visible = true;

                SortColumn = "id_pozycje";
                SortOrder = "asc";

                WypelnijListViewDokument();

                lista.Focus();
                if (lista.Items.Count > 0)
                {
                    lista.Items[0].Focused = true;
                    lista.Items[0].Selected = true;
                }
            }
            else
            {
                buttonEdytuj.Visible = buttonUsun.Visible = true;

                SortColumn = "data";
                SortOrder = "asc";

                WypelnijListViewDokument();

                lista.Focus();
                if(lista.Items.Count > 0)
                {
                    lista.Items[0].Focused = true;
                    lista.Items[0].Selected = true;
                }
            }

            Kursor.Ukryj();
        }

        private void buttonWroc_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the whole list from the database each time, so a new sort or a saved edit shows
        /// fresh rows.
        /// </summary>
        private void WypelnijListViewDokument()
        {
            List<Pozycja> positions = GetProductsPositionsFromLocalDatabase();

            DocumentDetailsViewModel viewModel = new DocumentDetailsViewModel(); 
            string[] columns = viewModel.GetColumns(); 
            int[] columnsSizes = viewModel.GetColumnsSizes();
            List<ListViewItem> listViewItemsToDisplay = viewModel.GetListViewItemsFromPositions(positions); 

            DisplayPositionsInListView(listViewItemsToDisplay, columns, columnsSizes);
        }

        /// <summary>
        /// Clearing first removes the old columns, which would otherwise remain beside the new
        /// ones. Suspending avoids a redraw per added item, and ResumeListView must run at the end
        /// to show the list again.
        /// </summary>
        private void DisplayPositionsInListView(List<ListViewItem> positions, string[] columns, int[] columnsSizes)
        {
            ClearAndSuspendListView();

            CheckIfResizeIsRequiredAndCalculateNewColumnsWidths(ref columns, ref columnsSizes);

            InitListView(columns, columnsSizes);

            foreach (ListViewItem positionItem in positions)
            {
                lista.Items.Add(positionItem);
            }

            ResumeListView();
        }

        private ListViewItem GetListViewItemFromPosition(Pozycja position)
        {
            return new ListViewItem
            {
                Text = position.Id.ToString(),
                SubItems =
                {
                    position.Nazwa,
                    position.Ilosc.ToString(),
                    position.CenaNetto.ToString(),
                    position.CenaBrutto.ToString(),
                    position.Barcode
                }
            };
        }

        private void ResumeListView()
        {
            lista.ResumeLayout();
            lista.Visible = true;
        }

        private void InitListView(string[] columns, int[] columnsSizes)
        {
            for (int i = 0; i < columns.Length; i++)
            {
                lista.Columns.Add(columns[i], columnsSizes[i], HorizontalAlignment.Left);
            }
        }

        /// <summary>
        /// Multiplies every width in the passed array by screen width over 240. On a 480-pixel
        /// screen the scale is 2.0, so 60 becomes 120. The cast truncates, so at scale 1.5 a width
        /// of 45 becomes 67.
        /// </summary>
        private void CheckIfResizeIsRequiredAndCalculateNewColumnsWidths(ref string[] columns, ref int[] columnsSizes)
        {
            float scale = Screen.PrimaryScreen.Bounds.Width / 240f;

            for (int i = 0; i < columns.Length; i++)
            {
                if (scale != 1.0f)
                {
                    columnsSizes[i] = (int)(columnsSizes[i] * scale);
                }
            }
        }

        private void ClearAndSuspendListView()
        {
            lista.Visible = false;
            lista.SuspendLayout();
            lista.Items.Clear();
            lista.Columns.Clear();
        }

        /// <summary>
        /// Pobiera pozycje bieżącego dokumentu z bazy danych lokalnej
        /// </summary>
        /// <returns></returns>
        private List<Klasy.Pozycja> GetProductsPositionsFromLocalDatabase()
        {
            var productsPositionsFromLocalDatabase = new ProductsPositionsFromLocalDatabase();

            return productsPositionsFromLocalDatabase.Get(SortColumn, SortOrder, Dokument);
        }

        /// <summary>
        /// Maps the clicked header to a database column, with a different mapping per mode because
        /// the two modes show different columns. Column 0 does nothing. Any other index flips
        /// SortOrder and reloads, even one with no mapping, which keeps the old column.
        /// </summary>
        private void lista_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (Dokument.Kompletacja == true)
            {

                if (e.Column == 0) return;
                if (e.Column == 1) SortColumn = "nazwa";
                if (e.Column == 2) SortColumn = "ilosc";
                    
                if (e.Column == 3) SortColumn = "ilosckompletacja";

                if (e.Column == 4) SortColumn = "symbol";
   
   
                if (SortOrder == "asc")
                    SortOrder = "desc";
                else
                    SortOrder = "asc";

                WypelnijListViewDokument();
            }
            else
            {
                if (e.Column == 0) return;
                if (e.Column == 1) SortColumn = "nazwa";
                if (e.Column == 2) SortColumn = "ilosc";
                if (e.Column == 3) SortColumn = "barcode";
                if (e.Column == 4) SortColumn = "cena";
                if (e.Column == 5) SortColumn = "symbol";
    

                if (SortOrder == "asc")
                    SortOrder = "desc";
                else
                    SortOrder = "asc";

                WypelnijListViewDokument();
            }
        }

        /// <summary>
        /// Reads the position id from the focused row's first column, loads that position and opens
        /// EdycjaPozycji modally in document-edit mode. The position is saved and the list rebuilt
        /// only on OK. Any exception, such as from non-numeric id text or a repository call, is
        /// shown in a message box.
        /// </summary>
        private void buttonEdytuj_Click(object sender, EventArgs e)
        {

            if (lista.FocusedItem == null) return;

            try
            {
                int iD_Pozycji = Convert.ToInt32(lista.FocusedItem.SubItems[0].Text);

                Klasy.Pozycja pozycja = new PositionRepository().GetById(iD_Pozycji);
                Okna.EdycjaPozycji editPosition = new Klient.Okna.EdycjaPozycji();

                editPosition.TrybDodawania = TrybEdycji.EdycjaDokumentu;
                decimal iloscStara = pozycja.Ilosc;

                editPosition.Pozycja = pozycja;

                editPosition.TrybDodawania = TrybEdycji.EdycjaDokumentu;

                if (editPosition.ShowDialog() == DialogResult.OK)
                {
                    decimal iloscnowa = decimal.Subtract(pozycja.Ilosc, iloscStara);
                    pozycja = editPosition.Pozycja;

                    new PositionRepository().Update(pozycja);

                    WypelnijListViewDokument();
                }

                editPosition.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Deletes only outside Kompletacja mode; this check also covers the context menu item,
        /// which calls this handler in both modes. The row is removed from the list only when the
        /// repository reports success, so no reload is needed.
        /// </summary>
        private void buttonUsun_Click(object sender, EventArgs e)
        {
            if (lista.FocusedItem == null) return;

            if (Dokument.Kompletacja == false)
            {
                int iD_Pozycji = Convert.ToInt32(lista.FocusedItem.SubItems[0].Text);

                if (new PositionRepository().Delete(iD_Pozycji) == true)
                {
                    lista.Items.Remove(lista.FocusedItem);
                }
         
            }
            
        }

        /// <summary>
        /// Character 27 is Escape and closes the form; Enter runs the Edytuj path, as it does from
        /// the list.
        /// </summary>
        private void DokumentPodglad_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                Close();
            }
            else if (e.KeyChar == '\r')
            {
                buttonEdytuj_Click(null, null);
            }
        }

        private void lista_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                buttonEdytuj_Click(null, null);
            }
        }

        /// <summary>
        /// Makes arrow navigation wrap. Down on the last row jumps to the first, and Up on the
        /// first row jumps to the last. Any other case is left to the list's normal movement; with
        /// 5 rows and row 4 focused, Down focuses row 0.
        /// </summary>
        private void lista_KeyDown(object sender, KeyEventArgs e)
        {
            if (lista.Items.Count == 0)
                return;

            if (lista.FocusedItem == null)
                return;

            int index = lista.FocusedItem.Index;

            if (e.KeyCode == Keys.Down)
            {
                try
                {
                    if (index >= lista.Items.Count - 1)
                    {
                        index = 0;

                        lista.Items[index].Focused = true;
                        lista.Items[index].Selected = true;

                        e.Handled = true;
                    }
                }
                catch { }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (index > 0)
                    return;

                index = lista.Items.Count - 1;

                lista.Items[index].Focused = true;
                lista.Items[index].Selected = true;

                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 240×320 borderless topmost form, with the list filling the top panel and
        /// three buttons at y 287. The two context menu items reuse the Edytuj and Usuń click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lista = new System.Windows.Forms.ListView();
            this.buttonUsun = new System.Windows.Forms.Button();
            this.buttonEdytuj = new System.Windows.Forms.Button();
            this.buttonWroc = new System.Windows.Forms.Button();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.panel1.Controls.Add(this.lista);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 286);
            //
            // lista
            //
            this.lista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lista.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lista.FullRowSelect = true;
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 286);
            this.lista.TabIndex = 0;
            this.lista.View = System.Windows.Forms.View.Details;
            this.lista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lista_ColumnClick);
            this.lista.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lista_KeyPress);
            this.lista.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lista_KeyDown);
            this.lista.ContextMenu = this.contextMenu1;
            //
            // buttonUsun
            //
            this.buttonUsun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUsun.Location = new System.Drawing.Point(83, 287);
            this.buttonUsun.Name = "buttonUsun";
            this.buttonUsun.Size = new System.Drawing.Size(74, 30);
            this.buttonUsun.TabIndex = 2;
            this.buttonUsun.Text = "Usuń";
            this.buttonUsun.Click += new System.EventHandler(this.buttonUsun_Click);
            //
            // buttonEdytuj
            //
            this.buttonEdytuj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonEdytuj.Location = new System.Drawing.Point(166, 287);
            this.buttonEdytuj.Name = "buttonEdytuj";
            this.buttonEdytuj.Size = new System.Drawing.Size(74, 30);
            this.buttonEdytuj.TabIndex = 0;
            this.buttonEdytuj.Text = "Edytuj";
            this.buttonEdytuj.Click += new System.EventHandler(this.buttonEdytuj_Click);
            //
            // buttonWroc
            //
            this.buttonWroc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWroc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonWroc.Location = new System.Drawing.Point(0, 287);
            this.buttonWroc.Name = "buttonWroc";
            this.buttonWroc.Size = new System.Drawing.Size(74, 30);
            this.buttonWroc.TabIndex = 1;
            this.buttonWroc.Text = "[ESC] Wróć";
            this.buttonWroc.Click += new System.EventHandler(this.buttonWroc_Click);

            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItem2);

            this.menuItem1.Text = "Edytuj pozycję";
            this.menuItem1.Click += new System.EventHandler(this.buttonEdytuj_Click);

            this.menuItem2.Text = "Usuń pozycję";
            this.menuItem2.Click += new System.EventHandler(this.buttonUsun_Click);
            //
            // DokumentPodglad
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.buttonUsun);
            this.Controls.Add(this.buttonEdytuj);
            this.Controls.Add(this.buttonWroc);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DokumentPodglad";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DokumentPodglad_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DokumentPodglad_KeyPress);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
