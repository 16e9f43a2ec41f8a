/*
 * Splits an item count into fixed-size pages, each a Section holding an inclusive start and end
 * index, and tracks which page is active. SetValues must run first because it builds the page
 * table that every lookup reads. Next and previous lookups return null past either end, and the
 * caller moves the active key itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CustomListViewPanel
{
    class PaginationController
    {
        private Dictionary<int, Section> _sections;
        private int _itemsCountToDisplay;
        private int _allItemsCount;
        private int _activeSectionKey;

        /// <summary>
        /// Always resets to the first page and rebuilds the table, so a new item count never keeps
        /// the old page.
        /// </summary>
        public void SetValues(int itemsCountToDisplay, int allItemsCount)
        {
            _itemsCountToDisplay = itemsCountToDisplay;
            _allItemsCount = allItemsCount;
            _activeSectionKey = 0;
            _sections = new Dictionary<int, Section>();
            Calculate();
        }
        public void SetActiveSectionKey(int key)
        {
            _activeSectionKey = key;
        }
        public int GetCurrentPageNumber()
        {
            return _activeSectionKey + 1;
        }
        public int GetSectionsCount()
        {
            return _sections.Count();
        }
        private void Calculate()
        {
            // Example: 12 items at 5 per page gives 2.4, rounded up to 3 pages covering 0-4, 5-9
            // and 10-14 before the last one is trimmed.
            double pageNumber = ((double)_allItemsCount / (double)_itemsCountToDisplay);
            int pageNumberAsInt = (int)Math.Ceiling(pageNumber);
            // With no items one page is still made, so GetFirstSection has a key 0 to return.
            if (pageNumberAsInt == 0)
            {
                pageNumberAsInt = 1;
            }
            for (int i = 0; i < pageNumberAsInt; i++)
            {
                Section section = new Section();
                section.Id = i;


                section.From = i * _itemsCountToDisplay;
                section.To = (i + 1) * _itemsCountToDisplay - 1;
                _sections.Add(i, section);
            }
            SetLastSection(pageNumberAsInt);
        }
        private void SetLastSection(int pageNumberAsInt)
        {
            // Clamps the final page to the last real index: 10-14 becomes 10-11 for 12 items, and
            // with no items the only page becomes 0 to -1, an empty range.
            int last = _allItemsCount - 1;
            _sections[pageNumberAsInt - 1].To = last;
        }
        public Section GetFirstSection()
        {

            return _sections[0];
        }
        public Section GetNextSection()
        {
            int nextPageKey = _activeSectionKey + 1;
            Section section = null;
            if (_sections.ContainsKey(nextPageKey))
            {
                section = _sections[nextPageKey];
            }
            return section;
        }
        public Section GetPreviousSection()
        {
            int nextPageKey = _activeSectionKey - 1;
            Section section = null;
            if (_sections.ContainsKey(nextPageKey))
            {
                section = _sections[nextPageKey];
            }
            return section;
        }
    }
}
