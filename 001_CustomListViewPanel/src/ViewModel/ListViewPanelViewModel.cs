/*
 * Drives a paged list: items are numbered from 0, split into pages by PaginationController, and
 * each page's items become PositionView rows pushed to the view. Assigning Items resets to page
 * one and redraws, so ObjectPropertiesToDisplay should be set first because row creation reads it.
 * Every redraw clears the view, adds the rows, then updates PanelButtonsVisibility and PageInfo,
 * which notify listeners through PropertyChanged.
 */
using CustomListViewPanel.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CustomListViewPanel.ViewModel
{
    class ListViewPanelViewModel : INotifyPropertyChanged
    {
        private IListViewPanel _view;
        private PaginationController _paginationController;
        public List<PropertyToDisplay> _objectPropertiesToDisplay;
        private Dictionary<int, Object> _items;
        public bool _panelButtonsVisibility;
        public string _pageInfo;
        /// <summary>
        /// Rows per page; it is read only when Items is assigned, so a change applies from the next
        /// assignment.
        /// </summary>
        public int PositionsCountLimit = 5;
        public ListViewPanelViewModel(IListViewPanel view)
        {
            _view = view;
            _paginationController = new PaginationController();
        }
        public void SetItems(List<Object> items)
        {
            // Keys run 0..n-1 in list order, which SelectPositions relies on when it indexes by
            // position.
            Dictionary<int, Object> dItems = new Dictionary<int, object>();
            int i = 0;
            foreach (Object item in items)
            {
                dItems.Add(i, item);
                i++;
            }
            this.Items = dItems;
        }
        public List<PropertyToDisplay> ObjectPropertiesToDisplay
        {
            get
            {
                return _objectPropertiesToDisplay;
            }
            set
            {
                _objectPropertiesToDisplay = value;
            }
        }
        public Dictionary<int, Object> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                // Rebuilding pagination here also resets the active page to the first.
                _paginationController.SetValues(PositionsCountLimit, _items.Count);
                Section section = _paginationController.GetFirstSection();
                DisplayPositions(section);
            }
        }
        private bool CheckIfPanelButtonsShouldBeVisible()
        {
            bool shouldBeVisible = false;
            if (_paginationController.GetSectionsCount() > 1)
            {
                shouldBeVisible = true;
            }

            return shouldBeVisible;
        }
        private void DisplayPositions(Section section)
        {
            _view.ClearPositions();
            foreach (PositionView positionView in SelectPositions(section))
            {
                _view.AddItem(positionView);
            }
            // Buttons show only when there are at least two pages.
            PanelButtonsVisibility = CheckIfPanelButtonsShouldBeVisible();
            PageInfo = GetPageInfo();
        }
        private List<PositionView> SelectPositions(Section section)
        {
            List<PositionView> positions = new List<PositionView>();
            // To is inclusive, hence To + 1: page 10-11 yields rows for items 10 and 11, and the
            // empty range 0 to -1 yields none.
            for (int objectId = section.From; objectId < section.To + 1; objectId++)
            {
                PositionView currentPosition = CreatePositonView(_items[objectId], objectId);
                positions.Add(currentPosition);
            }
            return positions;
        }
        public PositionView CreatePositonView(Object position, int objectId)
        {
            return new PositionsViewCreator(_objectPropertiesToDisplay, position, objectId).Execute();
        }
        public void DisplayNextSection()

        {
            Section section = _paginationController.GetNextSection();
            if (section != null)
            {
                // The active key is updated before redrawing so PageInfo reports the new page; on
                // the last page the null section leaves everything unchanged.
                _paginationController.SetActiveSectionKey(section.Id);
                DisplayPositions(section);
            }
        }
        public void DisplayPreviousSection()

        {
            Section section = _paginationController.GetPreviousSection();
            if (section != null)
            {
                // Works like DisplayNextSection but stops silently at the first page.
                _paginationController.SetActiveSectionKey(section.Id);
                DisplayPositions(section);
            }
        }
        public bool PanelButtonsVisibility
        {
            get
            {
                return _panelButtonsVisibility;
            }
            set
            {
                // Notifies only on a real change, while PageInfo notifies on every redraw.
                if (value != _panelButtonsVisibility)
                {
                    _panelButtonsVisibility = value;
                    this.OnPropertyChanged("PanelButtonsVisibility");
                }
            }
        }
        public string PageInfo
        {
            get
            {
                return _pageInfo;
            }
            set
            {
                _pageInfo = value;
                this.OnPropertyChanged("PageInfo");
            }
        }
        private string GetPageInfo()
        {
            int currentPageNumber = _paginationController.GetCurrentPageNumber();
            int sectionsCount = _paginationController.GetSectionsCount();
            // Formats as current/total, e.g. 2/3; with no items it shows 1/1.
            return string.Format("{0}/{1}", currentPageNumber, sectionsCount);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
