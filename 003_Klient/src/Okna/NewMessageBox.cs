/*
 * Shows a modal message with OK or TAK/NIE buttons through static ShowDialog calls. Each call
 * stores the message, button set and default button in static fields and then shows one shared,
 * lazily created form. Its Load handler hides every button, copies the text, and reveals and
 * focuses the buttons those fields ask for.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Klient.Okna
{
	public partial class NewMessageBox : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created on the first ShowDialog call and reused afterwards; the static fields below are
		/// rewritten before each show.
		/// </summary>
		static NewMessageBox _instance;
		static string _message;
		static MessageBoxButtons _buttons;
		static MessageBoxDefaultButton _defaultButtons;

		private NewMessageBox()
		{
			InitializeComponent();
			SetFormLocation();
		}

		/// <summary>
		/// Centres the form on the primary screen using the designer size: a 240 by 320 screen and
		/// a 218 by 118 form give x = 11, y = 101.
		/// </summary>
		private void SetFormLocation()
		{
			int x;
			int y;

			Rectangle r = Screen.PrimaryScreen.Bounds;
			x = (r.Width/2) - (this.Size.Width/2);
			y = (Screen.PrimaryScreen.Bounds.Height/2) - (this.Size.Height/2);

			this.Location = new Point(x, y);
		}

		private void NewMessageBox_Load(object sender, EventArgs e)
		{
			InitializeButtons();
			InitializeMessage();

			TopMost = true;
			this.Size = new Size(218, 120);
			SetupButtons();
		}

		private void InitializeButtons()
		{
			buttonOk.Visible = false;
			buttonTak.Visible = false;
			buttonNie.Visible = false;
		}

		private void InitializeMessage()
		{
			labelKomunikat.Text = _message;
		}

		private void SetupButtons()
		{
			SetVisibleButtons();
			SetDefaultButton();
		}

		/// <summary>
		/// OKCancel also shows TAK and NIE, so it yields Yes or No rather than OK or Cancel; any
		/// other value leaves all buttons hidden.
		/// </summary>
		private void SetVisibleButtons()
		{
			switch (_buttons)
			{
				case MessageBoxButtons.OK:
					buttonOk.Visible = true;
					break;
				case MessageBoxButtons.OKCancel:
				case MessageBoxButtons.YesNo:
					buttonTak.Visible = true;
					buttonNie.Visible = true;
					break;
				default:
					return;
			}
		}

		/// <summary>
		/// Button1 focuses OK or TAK; Button2 and Button3 focus NIE, or OK when it is the only
		/// button.
		/// </summary>
		private void SetDefaultButton()
		{
			switch (_defaultButtons)
			{
				case MessageBoxDefaultButton.Button1:
					if (_buttons == MessageBoxButtons.OK)
					{
						buttonOk.Focus();
					}
					else
					{
						buttonTak.Focus();
					}
					break;
				case MessageBoxDefaultButton.Button2:
				case MessageBoxDefaultButton.Button3:
					if (_buttons == MessageBoxButtons.OK)
					{
						buttonOk.Focus();
					}
					else
					{
						buttonNie.Focus();
					}
					break;
			}
		}

		public static DialogResult ShowDialog(string message)
		{
			return ShowDialog(message, MessageBoxButtons.OK);
		}

		public static DialogResult ShowDialog(string message, MessageBoxButtons buttons)
		{
			return ShowDialog(message, buttons, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult ShowDialog(string message, MessageBoxButtons buttons,
		                                      MessageBoxDefaultButton defaultButton)
		{
			_message = message;
			_buttons = buttons;
			_defaultButtons = defaultButton;

			if (_instance == null)
			{
				_instance = new NewMessageBox();
			}

			DialogResult result = _instance.ShowDialog();


			return result;
		}

		private void buttonNie_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.No;
			Close();
		}

		private void buttonTak_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Yes;
			Close();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Any key press on a focused button acts as its click, so any character key on TAK returns
		/// Yes.
		/// </summary>
		private void buttonNie_KeyPress(object sender, KeyPressEventArgs e)
		{
			buttonNie_Click(null, null);
		}

		private void buttonTak_KeyPress(object sender, KeyPressEventArgs e)
		{
			buttonTak_Click(null, null);
		}

		private void buttonOk_KeyPress(object sender, KeyPressEventArgs e)
		{
			buttonOk_Click(null, null);
		}
	}
}
