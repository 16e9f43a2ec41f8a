/*
 * A user control that shows objects as a vertical stack of PositionView rows inside a scrolling
 * panel, with a bottom strip that holds previous and next buttons and a page label. The view model
 * created in the constructor is handed this control; items, display properties and paging are
 * forwarded to it. The control itself places each added row, borders every second one, tracks the
 * single highlighted active row and scrolls it into view. The strip's Enabled state and label text
 * are bound to the view model, and disabling the strip collapses it so the rows take the full
 * height. Arrow keys move the selection or change the page, whether they come from the control,
 * from any row, or from a host calling KeyPressed.
 */
namespace CustomListViewPanel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using CustomListViewPanel.ViewModel;

    /// <summary>
    /// Component that displays list of object positions.
    /// </summary>
    public class ListViewPanel : UserControl, IListViewPanel
    {
        #region Variables

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Label labelPageInfo;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in the constructor with this control passed in; the bindings read its
        /// PanelButtonsVisibility and PageInfo properties.
        /// </summary>
        private ListViewPanelViewModel _viewModel;

        /// <summary>
        /// Width given to every row: panel1.Width on the first add, then the panel's client width
        /// while a vertical scrollbar shows, so the rows stay clear of the scrollbar.
        /// </summary>
        private int _positionWidth = 0;
        /// <summary>
        /// Last scrollbar state seen by SetPositionWidth; rows are resized only when this state
        /// changes.
        /// </summary>
        private bool isScrollBar = false;
        /// <summary>
        /// Set on the first add so that the starting width is captured once.
        /// </summary>
        private bool isInit = false;

        public bool HighlightEachSecondItem = true;

        /// <summary>
        /// The highlighted row; it is null until the first row is added, and is replaced by each
        /// new row, each click on another row and each Up/Down move.
        /// </summary>
        private PositionView activePanelItem;

        /// <summary>
        /// Matches the designer height of panelButtons and is restored whenever the strip is
        /// enabled again.
        /// </summary>
        private readonly int _panelButtonsDefaultHeigt = 36;

        #endregion

        #region Component events

        public delegate void ComponentClickedHandler();
        /// <summary>
        /// Raised only after a previous or next button click, not when the Left/Right keys change
        /// the page.
        /// </summary>
        public event ComponentClickedHandler ComponentClicked;

        #endregion

        #region Properties

        public Color PanelButtonsColor
        {
            get
            {
                return panelButtons.BackColor;
            }
            set
            {
                panelButtons.BackColor = value;
            }
        }

        public int PositionsCountLimit
        {
            get
            {
                return _viewModel.PositionsCountLimit;
            }
            set
            {
                _viewModel.PositionsCountLimit = value;
            }
        }

        public List<Object> Items 
        { 
            set
            {
                _viewModel.SetItems(value);
            } 
        }
        
        public List<ViewModel.PropertyToDisplay> PropertiesToDisplay 
        { 
            set
            {
                _viewModel.ObjectPropertiesToDisplay = value;
            }
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 fills the top 180 pixels of the 216-pixel height and panelButtons the bottom 36;
        /// the anchors let the list grow with the control while the strip stays at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.labelPageInfo = new System.Windows.Forms.Label();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 180);
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelButtons.BackColor = System.Drawing.Color.White;
            this.panelButtons.Controls.Add(this.labelPageInfo);
            this.panelButtons.Controls.Add(this.buttonPrevious);
            this.panelButtons.Controls.Add(this.buttonNext);
            this.panelButtons.Location = new System.Drawing.Point(0, 180);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(234, 36);
            this.panelButtons.EnabledChanged += new System.EventHandler(this.panelButtons_EnabledChanged);
            // 
            // labelPageInfo
            // 
            this.labelPageInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelPageInfo.Location = new System.Drawing.Point(11, 10);
            this.labelPageInfo.Name = "labelPageInfo";
            this.labelPageInfo.Size = new System.Drawing.Size(69, 20);
            this.labelPageInfo.Text = "1/1";
            this.labelPageInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonPrevious.BackColor = System.Drawing.Color.White;
            this.buttonPrevious.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonPrevious.Location = new System.Drawing.Point(94, 0);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(72, 36);
            this.buttonPrevious.TabIndex = 1;
            this.buttonPrevious.Text = "<";
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonNext.BackColor = System.Drawing.Color.White;
            this.buttonNext.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.buttonNext.Location = new System.Drawing.Point(164, 0);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(70, 36);
            this.buttonNext.TabIndex = 0;
            this.buttonNext.Text = ">";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // ListViewPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panel1);
            this.Name = "ListViewPanel";
            this.Size = new System.Drawing.Size(234, 216);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListViewPanel_KeyDown);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public ListViewPanel()
        {
            InitializeComponent();
            // InitializeComponent runs first because the bindings added next need both the
            // controls and the view model to exist.
            _viewModel = new ListViewPanelViewModel(this);
            InitControlsBinding();
        }

        private void InitControlsBinding()
        {
            // With OnPropertyChanged the bindings also push control-side changes back to the view
            // model when its property is writable, so setting panelButtons.Enabled directly, as
            // ClearPanel does, can reach PanelButtonsVisibility as well.
            this.buttonNext.DataBindings.Add("Enabled", _viewModel, "PanelButtonsVisibility", true, DataSourceUpdateMode.OnPropertyChanged);
            this.buttonPrevious.DataBindings.Add("Enabled", _viewModel, "PanelButtonsVisibility", true, DataSourceUpdateMode.OnPropertyChanged);
            // Binding panelButtons.Enabled means every change of PanelButtonsVisibility also fires
            // panelButtons_EnabledChanged, which collapses or restores the strip.
            this.panelButtons.DataBindings.Add("Enabled", _viewModel, "PanelButtonsVisibility", true, DataSourceUpdateMode.OnPropertyChanged);
            this.labelPageInfo.DataBindings.Add("Text", _viewModel, "PageInfo", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Method that sets focus on last selected position.
        /// </summary>
        public void FocusListViewPanel()
        {
            if (activePanelItem != null)
            {
                activePanelItem.Focus();
            }
        }

        /// <summary>
        /// Method that sets first position on list as selected.
        /// </summary>
        public void SetFirstItemAsSelected()
        {
            // An empty panel leaves nothing to select. Otherwise the row at index 0, the first one
            // added, becomes highlighted and is scrolled into view.
            if (this.GetItemsCount() == 0)
            {
                return;
            }
            if (activePanelItem != null)
            {
                activePanelItem.TurnOffHighlight();
                activePanelItem = (PositionView)panel1.Controls[0];
                activePanelItem.TurnOnHighlight();
                this.SetAutoscroll();
            }
        }

        private void Initialization()
        {
            if (!isInit)
            {
                isInit = true;
                // Runs only on the first add; later width changes come from SetPositionWidth.
                _positionWidth = this.panel1.Width;
            }
        }

        void IListViewPanel.AddItem(PositionView positionView)
        {
            this.AddItemToPanel(positionView);
        }

        /// <summary>
        /// Method that adds new position to list component.
        /// </summary>
        /// <param name="positionView">New position view.</param>
        private void AddItemToPanel(PositionView positionView)
        {
            // Widths are settled before the row is sized, so it gets the width that matches the
            // current scrollbar state.
            this.Initialization();
            this.SetPositionWidth();
            positionView.SetWidth(this._positionWidth);
            this.SuspendLayout();
            int itemsCount = this.GetItemsCount();
            int locationX = 0;
            // AutoScrollPosition.Y is zero or negative once the panel is scrolled, so adding it
            // turns the row's logical offset into a current display coordinate. With 3 rows of
            // height 40 and the panel scrolled 50 down, the result is 3*40 - 50 = 70. Every row is
            // assumed to share the new row's height.
            int scrollBarPositionsDisplacement = this.panel1.AutoScrollPosition.Y;
            int locationY = (itemsCount * positionView.Size.Height) + scrollBarPositionsDisplacement;
            positionView.Location = new Point(locationX, locationY);
            positionView.Clicked += new EventHandler(item_Click);
            positionView.KeyPressed += new KeyEventHandler(DocumentItem_KeyDown);

            // Every second row gets a border: the 1st row (itemsCount 0) gives 1 % 2 = 1 and gets
            // none, while the 2nd gives 2 % 2 = 0 and is bordered.
            if((itemsCount + 1) % 2 == 0)
            {
                positionView.MakeBorder();
            }

            this.AddPositionToPanel(positionView);
            
            // The newly added row always becomes the active one.
            if (activePanelItem != null)
            {
                activePanelItem.TurnOffHighlight();
            }
            activePanelItem = positionView;
            activePanelItem.TurnOnHighlight();
            this.SetAutoscroll();
            this.ResumeLayout();
            // Repeated after layout because the new row may have made the vertical scrollbar
            // appear, which narrows the client width; all rows, the new one included, are then
            // resized.
            this.SetPositionWidth();
        }

        private void AddPositionToPanel(PositionView positionView)
        {
            this.panel1.Controls.Add(positionView);
        }


        /// <summary>
        /// Acts only when the scrollbar state changes, and then applies one width to every control
        /// in panel1. All of those controls must be PositionView, or the cast throws.
        /// </summary>
        private void SetPositionWidth()
        {
            if (CheckIfScrollbarIsVisible())
            {
                if (!isScrollBar)
                {
                    isScrollBar = true;
                    this._positionWidth = this.panel1.ClientSize.Width;
                    foreach (var positionView in panel1.Controls)
                    {
                        ((PositionView)positionView).SetWidth(this._positionWidth);
                    }
                }
            }
            else
            {
                if (isScrollBar)
                {
                    isScrollBar = false;
                    this._positionWidth = this.panel1.Width;
                    foreach (var positionView in panel1.Controls)
                    {
                        ((PositionView)positionView).SetWidth(this._positionWidth);
                    }
                }
            }
        }

        private bool CheckIfScrollbarIsVisible()
        {
            bool scrollBarVisible = false;
            // A shown vertical scrollbar makes the client area narrower than the panel; with no
            // border set on panel1, any difference in width is taken as the scrollbar.
            if (panel1.ClientSize.Width != panel1.Width)
            {
                scrollBarVisible = true;
            }
            return scrollBarVisible;
        }

        private int CalculatePositionWidth()
        {
            return this.panel1.Width;
        }

        /// <summary>
        /// Returns number of positions in panel.
        /// </summary>
        /// <returns>Number of positions.</returns>
        public int GetItemsCount()
        {
            // Counts every control in panel1; only rows are added to it here.
            return this.panel1.Controls.Count;
        }

        public object GetActiveItem()
        {
            // Needs an active row. Its Id, which PositionsViewCreator sets, is used as the index
            // into the view model's Items.
            return _viewModel.Items[activePanelItem.Id];
        }

        /// <summary>
        /// Metoda obslugujaca zdarzenie klikniecia na pozycje.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_Click(object sender, EventArgs e)
        {
            PositionView positionView = (PositionView)sender;

            if (positionView == activePanelItem)
            {
                return;
            }
            else
            {
                // activePanelItem is already set here, because the clicked row was added and every
                // add sets it.
                positionView.TurnOnHighlight();
                activePanelItem.TurnOffHighlight();
                activePanelItem = positionView;
            }
        }

        /// <summary>
        /// Metoda czyszczaca zawartosc panelu pozycji.
        /// </summary>
        public void ClearPanel()
        {
            this.SuspendLayout();
            this.panel1.Controls.Clear();
            // Disabling the strip also collapses it through panelButtons_EnabledChanged, which
            // gives panel1 the full height; ClearPositions leaves the strip alone.
            this.panelButtons.Enabled = false;
            this.ResumeLayout();
        }

        /// <summary>
        /// Method clears items in given panel.
        /// </summary>
        public void ClearPositions()
        {
            this.SuspendLayout();
            this.panel1.Controls.Clear();
            this.ResumeLayout();
        }

        private void DocumentItem_KeyDown(object sender, KeyEventArgs e)
        {
            this.KeyHandle(e);
        }

        /// <summary>
        /// Obsluga wcisnietych klawiszy.
        /// </summary>
        /// <param name="e">Obiekt zawierajacy informacje o evencie.</param>
        public void KeyPressed(KeyEventArgs e)
        {
            this.KeyHandle(e);
        }

        private void KeyHandle(KeyEventArgs e)
        {
            // With no rows, all keys are ignored, so the Up/Down handlers can rely on an active
            // row.
            if (!this.CheckIfAnyItemsExist())
            {
                return;
            }
            // Up/Down move the selection by one row. Left/Right change the page like the buttons
            // do, but without raising ComponentClicked.
            switch (e.KeyCode)
            {
                case Keys.Down:
                    KeyDownPressed();
                    break;
                case Keys.Up:
                    KeyUpPressed();
                    break;
                case Keys.Left:
                    this.KeyLeftPressed();
                    break;
                case Keys.Right:
                    this.KeyRightPressed();
                    break;
                default:
                    break;
            }
        }

        private void KeyRightPressed()
        {
            this.DisplayNextSection();
        }

        private void KeyLeftPressed()
        {
            this.DisplayPreviousSection();
        }
        
        private void KeyUpPressed()
        {
            // IndexOf gives the row's position in add order; at index 0 there is no previous row
            // and nothing changes.
            int activePanelItemIndex = this.panel1.Controls.IndexOf((Control)activePanelItem);

            if (CheckIfPreviousItemExist(activePanelItemIndex))
            {
                activePanelItem.TurnOffHighlight();
                activePanelItem = (PositionView)panel1.Controls[activePanelItemIndex - 1];
                activePanelItem.TurnOnHighlight();
                this.SetAutoscroll();
            }
        }

        private void KeyDownPressed()
        {
            int activePanelItemIndex = this.panel1.Controls.IndexOf((Control)activePanelItem);

            if (CheckIfNextItemExist(activePanelItemIndex))
            {
                activePanelItem.TurnOffHighlight();
                activePanelItem = (PositionView) panel1.Controls[activePanelItemIndex + 1];
                activePanelItem.TurnOnHighlight();
                this.SetAutoscroll();
            }
        }

        private bool CheckIfPreviousItemExist(int activePanelItemIndex)
        {
            return activePanelItemIndex != 0;
        }

        private bool CheckIfAnyItemsExist()
        {
            return this.GetItemsCount() != 0;
        }

        private bool CheckIfNextItemExist(int activePanelItemIndex)
        {
            bool exist = false;
            // The second check repeats the first through the indexer: it is true only if
            // Controls[index + 1] can be read.
            if (this.CheckIfActiveItemIsNotLast(activePanelItemIndex) && this.TryAssignNextItem(activePanelItemIndex))
            {
                exist = true;
            }
            return exist;
        }

        private bool CheckIfActiveItemIsNotLast(int activePanelItemIndex)
        {
            return this.GetItemsCount() - 1 != activePanelItemIndex;
        }

        private bool TryAssignNextItem(int activePanelItemIndex)
        {
            bool itemExist = true;
            try
            {
                // The indexer throws for an index past the end; that exception is caught and
                // treated as no next row.
                Control control = panel1.Controls[activePanelItemIndex + 1];
            }
            catch
            {
                itemExist = false;
            }
            return itemExist;
        }

        /// <summary>
        /// Ustawia scrollbara na kontrolce z pozycjami tak aby aktywny element byl widoczny.
        /// </summary>
        private void SetAutoscroll()
        {
            this.SuspendLayout();
            // AutoScrollPosition reads back negative, so its absolute value s is the scroll offset
            // and itemPosition is the row's top in panel coordinates.
            int itemPosition = activePanelItem.Location.Y + Math.Abs(panel1.AutoScrollPosition.Y);
            int panelSize = this.panel1.Size.Height;
            int itemPositionEnd = itemPosition + activePanelItem.Height;
            int panelSizeEnd = panelSize + Math.Abs(this.panel1.AutoScrollPosition.Y);
            // If the row lies wholly inside the visible range (its top below s and its bottom
            // above s + panelSize), the end is reset to s + panelSize and the scroll stays at s.
            // Otherwise the target puts the row's bottom at the visible bottom edge. Example:
            // panelSize 180, s 0 and a row at 180 with height 40 give an end of 220 and a new
            // offset of 40.
            if (itemPositionEnd < panelSizeEnd)
            {
                if (panelSizeEnd - itemPosition < panelSize)
                {
                    itemPositionEnd = panelSize + Math.Abs(panel1.AutoScrollPosition.Y);
                }
            }
            int startPositionY = itemPositionEnd - panelSize;
            // The setter takes a positive offset, even though the getter returns it negated.
            this.panel1.AutoScrollPosition = new System.Drawing.Point(0, startPositionY);
            this.ResumeLayout();
        }

        /// <summary>
        /// Metoda obslugujaca zdarzenie wcisniecia przycisku.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListViewPanel_KeyDown(object sender, KeyEventArgs e)
        {
            this.KeyHandle(e);
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            this.DisplayNextSection();
            // Raised after the view model has handled the page change.
            this.InvokeComponentClicked();
        }

        private void InvokeComponentClicked()
        {
            // With no subscribers the event is null.
            if (ComponentClicked != null)
            {
                ComponentClicked();
            }
        }

        private void DisplayNextSection()
        {
            _viewModel.DisplayNextSection();
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            this.DisplayPreviousSection();
            this.InvokeComponentClicked();
        }

        private void DisplayPreviousSection()
        {
            _viewModel.DisplayPreviousSection();
        }

        private void panelButtons_EnabledChanged(object sender, EventArgs e)
        {
            // Driven by the Enabled binding: the strip shrinks to zero height rather than being
            // hidden, and panel1 takes its place. Re-enabling restores 36 pixels and shrinks
            // panel1 to match.
            if (!panelButtons.Enabled)
            {
                panelButtons.Height = 0;
                panel1.Height = this.Height;
            }
            else
            {
                panelButtons.Height = _panelButtonsDefaultHeigt;
                panel1.Height = this.Height - _panelButtonsDefaultHeigt;
            }
        }
        #endregion
    }
}
