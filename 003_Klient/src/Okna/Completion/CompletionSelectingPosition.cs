/*
 * The completion step where a position is chosen: a title, a barcode box, an info line and a
 * ListViewPanel of positions, stacked in a 240x280 control. The texts are bound to
 * CompletionSelectingPositionViewModel. That view model gets a reference to this view and calls
 * back FillPositions, SetProperties, GetActiveItem and RefreshView. Keys pressed in the barcode
 * box drive the step: Enter hands the trimmed text to BarcodeReadedCommand, Escape runs
 * ReturnCommand and the arrow keys move the list's selection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CustomListViewPanel;
using CustomListViewPanel.ViewModel;
using Klient.Interfaces;
using Klient.ViewModel.Completion;

namespace Klient.Okna.Completion
{
    /// <summary>
    /// The order's uncompleted positions: a barcode typed or scanned (Enter) picks a position, an
    /// empty entry takes the one chosen on the list; ESC ends the completion.
    /// </summary>
    public class CompletionSelectingPosition : UserControl, ICompletionScanningBarcodeView
    {
        private readonly CompletionSelectingPositionViewModel _viewModel;
        private readonly Label _labelTitle = new Label();
        private readonly TextBox _textBoxBarcode = new TextBox();
        private readonly Label _labelInfo = new Label();
        private readonly ListViewPanel _listViewPanel = new ListViewPanel();

        public CompletionSelectingPosition(CompletionSelectingPositionViewModel viewModel)
        {
            Size = new Size(240, 280);
            BackColor = Color.FromArgb(192, 224, 255);
            _labelTitle.Bounds = new Rectangle(2, 2, 236, 18);
            _labelTitle.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            _textBoxBarcode.Bounds = new Rectangle(2, 22, 236, 22);
            _textBoxBarcode.KeyDown += textBoxBarcode_KeyDown;
            _labelInfo.Bounds = new Rectangle(2, 46, 236, 16);
            // The list fills the control below the info line: 64 plus 216 reaches the control's
            // full 280 height.
            _listViewPanel.Bounds = new Rectangle(0, 64, 240, 216);
            _listViewPanel.PositionsCountLimit = viewModel.PositionsQunatityOnPage;
            Controls.AddRange(new Control[] { _labelTitle, _textBoxBarcode, _labelInfo, _listViewPanel });

            _viewModel = viewModel;
            // The view model gets this view after all child controls exist, so a call back into
            // FillPositions or SetProperties at this point finds the list ready.
            _viewModel.SetViewReference(this);
            _labelTitle.DataBindings.Add("Text", _viewModel, "DocumentTitle", true, DataSourceUpdateMode.OnPropertyChanged);
            // OnPropertyChanged writes each keystroke into ReadedBarcode. Enter still passes the
            // box's own trimmed text to the command.
            _textBoxBarcode.DataBindings.Add("Text", _viewModel, "ReadedBarcode", true, DataSourceUpdateMode.OnPropertyChanged);
            _labelInfo.DataBindings.Add("Text", _viewModel, "CompletionProcessInfo", true, DataSourceUpdateMode.OnPropertyChanged);
            // Attach comes after the three bindings so that it sees all of them.
            Common.BindingRefresher.Attach(this, _viewModel);
        }

        private void textBoxBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Handled keeps the text box from also acting on the key itself.
                    e.Handled = true;
                    _viewModel.Execute(_viewModel.BarcodeReadedCommand, _textBoxBarcode.Text.Trim());
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    _viewModel.Execute(_viewModel.ReturnCommand, null);
                    break;
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    // Focus stays in the barcode box, so scanner input always lands there. The
                    // arrow keys are forwarded so the user can still move through the list.
                    _listViewPanel.KeyPressed(e);
                    break;
            }
        }

        public object GetBindingContext()
        {
            return _viewModel;
        }

        public void RefreshView()
        {
            // The box is emptied and focused so that the next scan starts from a blank entry.
            _textBoxBarcode.Text = string.Empty;
            _textBoxBarcode.Focus();
        }

        public object GetActiveItem()
        {
            // Returns null on an empty list instead of asking the panel for an item it does not
            // have.
            return _listViewPanel.GetItemsCount() == 0 ? null : _listViewPanel.GetActiveItem();
        }

        public void FillPositions(List<object> positions)
        {
            // With no positions nothing is selected, and GetActiveItem then returns null.
            _listViewPanel.ClearPanel();
            _listViewPanel.Items = positions;
            if (positions.Count > 0)
            {
                _listViewPanel.SetFirstItemAsSelected();
            }
        }

        public void SetProperties(List<PropertyToDisplay> properties)
        {
            // These properties decide which fields of each position the list shows.
            _listViewPanel.PropertiesToDisplay = properties;
        }
    }
}
