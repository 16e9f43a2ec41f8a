/*
 * The 240x320 window that hosts the completion process: a panel for the current step's view, above
 * a menu button. Through ICompletionProcessMainView, the process swaps views with DisplayView,
 * shows messages and queries, and closes the window. SetViewModel links the window to
 * CompletionMainViewModel, whose ContextMenu property becomes the form's menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy;
using Klient.ViewModel.Completion;
using Klient.ViewModel.Completion.Controller;

namespace Klient.Okna.Completion
{
    /// <summary>
    /// The window of the completion process: it shows the step's view and, under the menu button,
    /// the process's context menu (realise, finish).
    /// </summary>
    public class CompletionWindow : Form, ICompletionProcessMainView
    {
        private readonly Panel _panelView = new Panel();
        private readonly Button _buttonMenu = new Button();
        private CompletionMainViewModel _viewModel;

        public CompletionWindow()
        {
            Text = "Kompletacja";
            ClientSize = new Size(240, 320);
            ControlBox = false;
            // StanOkna runs after ClientSize is set, because it reassigns that size and places the
            // window at the screen's top left.
            Okno.StanOkna(this);
            _panelView.Bounds = new Rectangle(0, 0, 240, 284);
            _buttonMenu.Bounds = new Rectangle(0, 286, 240, 34);
            _buttonMenu.Text = "Menu";
            _buttonMenu.Image = Properties.Resources.hamburgerMenu32_32;
            _buttonMenu.ImageAlign = ContentAlignment.MiddleLeft;
            _buttonMenu.Click += delegate
            {
                // Opens the menu at the button's top left corner. Until the view model supplies a
                // menu, the button does nothing.
                if (ContextMenu != null) ContextMenu.Show(_buttonMenu, new Point(0, 0));
            };
            Controls.Add(_panelView);
            Controls.Add(_buttonMenu);
        }

        public void SetViewModel(CompletionMainViewModel viewModel)
        {
            _viewModel = viewModel;
            // ContextMenu is copied only when the view model reports a change, so a menu set
            // before this call appears only after it changes again.
            _viewModel.PropertyChanged += viewModel_PropertyChanged;
        }

        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ContextMenu")
            {
                ContextMenu = _viewModel.ContextMenu;
            }
        }

        public void DisplayView(Control control)
        {
            // Only one view is shown at a time; the previous one is removed from the panel but not
            // disposed.
            _panelView.Controls.Clear();
            control.Dock = DockStyle.Fill;
            _panelView.Controls.Add(control);
            // Focus moves to the new view so that its key handling works at once.
            control.Focus();
        }

        public void DisplayInfo(string message, bool isError, bool useNewLayout)
        {
            if (useNewLayout)
            {
                // The new layout shows only the message: isError has no effect on it.
                NewMessageBox.ShowDialog(message);
                return;
            }
            MessageBox.Show(message, isError ? "Błąd" : "Informacja", MessageBoxButtons.OK,
                isError ? MessageBoxIcon.Exclamation : MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public void CloseWindow()
        {
            Close();
        }

        public DialogResult DisplayQuery(string query)
        {
            // Returns Yes, No or Cancel, and Yes is the default button.
            return MessageBox.Show(query, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
    }
}
