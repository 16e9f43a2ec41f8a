/*
 * Lets the user find a customer by a typed or scanned name fragment and pick one. A scan or the
 * Szukaj button runs SzukajKontrahenta, which validates the text, checks the server connection,
 * requests the list and binds the returned table to the list box. Wybierz copies the selected row
 * into the public Kontrahent field and closes with OK; Closing hides the keyboard and disposes the
 * scanner.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Klient.Klasy;

namespace Klient.Okna
{
	public partial class Kontrahenci : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in Load and disposed in Closing; its read event is the scan path into the
		/// search.
		/// </summary>
		private Skaner _skaner;

		/// <summary>
		/// Filled only by Wybierz, just before DialogResult OK; after Cancel it keeps whatever it
		/// held before.
		/// </summary>
		public Klasy.Kontrahent Kontrahent = new Klasy.Kontrahent();

		public Kontrahenci()
		{
			InitializeComponent();
			Okno.StanOkna(this);
			new Klasy.Resize().Form(this);
		}

		private void listBoxWynikiWyszukania_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listBoxWynikiWyszukania.SelectedValue == null)
			{
				return;
			}

			labelInfo.Text = OpisKontrahenta(listBoxWynikiWyszukania.SelectedValue.ToString());
		}

		private void Kontrahenci_Load(object sender, EventArgs e)
		{
			labelWyszukiwanie.Visible = false;
			labelInfo.Text = string.Empty;
			pictureBoxKlawiatura.Image = Properties.Resources.klawiaturablue;
			Kursor.Ukryj();
			EnableScaner();
		}

		private void EnableScaner()
		{
			_skaner = new Skaner(Program.TypTerminala, true);
			_skaner.OdczytSkanera += new Skaner.OdczytSkaneraEvent(skaner_OdczytSkanera);
			_skaner.EnableSkaner();
		}

		/// <summary>
		/// A scan replaces the typed text and searches at once, as if the user had pressed Szukaj;
		/// empty reads are ignored.
		/// </summary>
		private void skaner_OdczytSkanera(string barcode)
		{
			if (barcode == string.Empty)
			{
				return;
			}

			textBoxSzukanyFragment.Text = barcode;
			SzukajKontrahenta();
		}

		/// <summary>
		/// Guards run in this order: empty text, minimum length, server connection; if any fails,
		/// the previous results stay in the list.
		/// </summary>
		private void SzukajKontrahenta()
		{
			if (textBoxSzukanyFragment.Text == string.Empty)
			{
				textBoxSzukanyFragment.Focus();
				return;
			}

			if (!ValidateLengthOfSearchedItem())
			{
				textBoxSzukanyFragment.Focus();
				return;
			}

			if (!new CheckConnectionWithServer().Do())
			{
				return;
			}

			labelWyszukiwanie.Visible = true;
			this.SuspendLayout();
			// Forces the label to paint now, because the request below blocks the UI thread until
			// the reply arrives.
			labelWyszukiwanie.Refresh();

			Komunikat komunikat = new Komunikat(TypTabeli.Pusta);
			komunikat.KomunikatKomenda = KomendaKomunikatu.ListaKontrahentow_wgNazwy;
			komunikat.KomunikatTyp = TypKomunikatu.answer;
			komunikat.KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK;
			komunikat.ValueString = textBoxSzukanyFragment.Text;

			try
			{
				listBoxWynikiWyszukania.DataBindings.Clear();
				listBoxWynikiWyszukania.Items.Clear();
			}
			catch
			{
			}

			try
			{
				ServerConnection.GetInstance().Send(komunikat);
				Thread.Sleep(200);
				komunikat = ServerConnection.GetInstance().ReadDataKomunikat();

				// ValueMember Id makes SelectedValue the customer Id; setting DataSource also
				// raises DataSourceChanged, which hides the soft keyboard.
				listBoxWynikiWyszukania.DataSource = komunikat.Tabela;
				listBoxWynikiWyszukania.ValueMember = "Id";
				listBoxWynikiWyszukania.DisplayMember = "Nazwa";
			}
			catch
			{
				// Any failure in sending, reading or binding leaves an empty, unbound list and
				// shows no message to the user.
				listBoxWynikiWyszukania.DataSource = null;
				listBoxWynikiWyszukania.DisplayMember = null;
				listBoxWynikiWyszukania.ValueMember = null;
			}

			this.ResumeLayout();
			labelWyszukiwanie.Visible = false;
		}

		/// <summary>
		/// For example, with a minimum of 3, "ab" shows the error and returns false, while "abc"
		/// passes.
		/// </summary>
		private bool ValidateLengthOfSearchedItem()
		{
			bool poprawna = true;
			int minimalnaDlugosc = Parametry.MinimumSizeSearchedItemOfContractor;

			if (textBoxSzukanyFragment.Text.Length < minimalnaDlugosc)
			{
				MessageBox.Show(string.Format("Minimalna ilość znaków wyszukiwanej frazy to: {0}", minimalnaDlugosc), "Błąd",
				                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				poprawna = false;
			}

			return poprawna;
		}

		/// <summary>
		/// Arrows move the selection only while the list lacks focus, and it stays within the list:
		/// with five items, Down at index 4 does nothing.
		/// </summary>
		private void Kontrahenci_KeyDown(object sender, KeyEventArgs e)
		{
			if (listBoxWynikiWyszukania.Focused)
			{
				return;
			}

			if (e.KeyCode == Keys.Down)
			{
				try
				{
					if (listBoxWynikiWyszukania.SelectedIndex < listBoxWynikiWyszukania.Items.Count - 1)
					{
						listBoxWynikiWyszukania.SelectedIndex += 1;
					}
				}
				catch
				{
				}
			}

			if (e.KeyCode == Keys.Up && listBoxWynikiWyszukania.SelectedIndex > 0)
			{
				listBoxWynikiWyszukania.SelectedIndex -= 1;
			}
		}

		/// <summary>
		/// Builds three lines from the selected row: full name; town, address and postal code; tax
		/// number.
		/// </summary>
		private string OpisKontrahenta(string id_kontrahenta)
		{
			if (listBoxWynikiWyszukania.SelectedValue == null)
			{
				return string.Empty;
			}

			DataRowView wiersz = (DataRowView) listBoxWynikiWyszukania.SelectedItem;
			string opis = string.Empty;
			opis = opis + wiersz["NazwaPelna"].ToString() + "\n";
			opis = opis + wiersz["Miejscowosc"].ToString() + ", " + wiersz["Adres"].ToString() + "  " + wiersz["Kod"].ToString() + "\n";
			opis = opis + wiersz["Nip"].ToString() + "\n";
			return opis;
		}

		private void buttonWybierz_Click(object sender, EventArgs e)
		{
			if (listBoxWynikiWyszukania.SelectedValue == null)
			{
				return;
			}

			try
			{
				inputPanel.Enabled = false;
			}
			catch
			{
			}

			Kontrahent.Id = (int) listBoxWynikiWyszukania.SelectedValue;

			// The (int) casts throw unless the Id column holds Int32 values, and the exception is
			// not caught here.
			DataRowView wiersz = (DataRowView) listBoxWynikiWyszukania.SelectedItem;
			Kontrahent.Id = (int) wiersz["Id"];
			Kontrahent.Nazwa = wiersz["Nazwa"].ToString();
			Kontrahent.Nip = wiersz["Nip"].ToString();
			Kontrahent.KodPocztowy = wiersz["Kod"].ToString();
			Kontrahent.Adres = wiersz["Miejscowosc"].ToString();
			Kontrahent.Nazwa = wiersz["NazwaPelna"].ToString();
			Kontrahent.Symbol = wiersz["Symbol"].ToString();
			Kontrahent.Miejscowosc = wiersz["Miejscowosc"].ToString();
			Kontrahent.Adres = wiersz["Adres"].ToString();

			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonAnuluj_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;

			try
			{
				inputPanel.Enabled = false;
			}
			catch
			{
			}

			Close();
		}

		private void pictureBoxKlawiatura_Click(object sender, EventArgs e)
		{
			inputPanel.Enabled = !inputPanel.Enabled;
		}

		private void buttonSzukaj_Click(object sender, EventArgs e)
		{
			SzukajKontrahenta();
		}

		/// <summary>
		/// Runs for both OK and Cancel; errors are swallowed, so closing is not cancelled here.
		/// </summary>
		private void Kontrahenci_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				inputPanel.Enabled = false;

				if (_skaner != null)
				{
					_skaner.DisposeSkaner();
				}
			}
			catch
			{
			}
		}

		private void listBoxWynikiWyszukania_DataSourceChanged(object sender, EventArgs e)
		{
			try
			{
				inputPanel.Enabled = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// F2 or any of three specific key values runs the same handler as tapping the PL panel,
		/// but only while the text box has focus.
		/// </summary>
		private void textBoxSzukanyFragment_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F2 || e.KeyValue == 197 || e.KeyValue == 228 || e.KeyValue == 216)
			{
				if (!textBoxSzukanyFragment.Focused)
				{
					return;
				}

				panelZnaki_Click(null, null);
			}
		}

		private void panelZnaki_Click(object sender, EventArgs e)
		{
			new Znaki().Polskie(ref textBoxSzukanyFragment);
		}
	}
}
