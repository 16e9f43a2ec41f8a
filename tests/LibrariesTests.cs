/*
 * Exercises two custom WinForms controls directly: the paging list panel and the text box that
 * shows a hint while empty.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CustomControls;
using CustomListViewPanel;
using CustomListViewPanel.ViewModel;
using Xunit;

namespace Tests
{
    public class LibrariesTests
    {
        public class Row
        {
            public string Symbol { get; set; }
        }

        [Fact]
        public void ListViewPanelPagesItemsPastTheLimitAndGivesTheChosenOne()
        {
            ListViewPanel panel = new ListViewPanel();
            panel.PositionsCountLimit = 4;
            panel.PropertiesToDisplay = new List<PropertyToDisplay> { new PropertyToDisplay { PropertyName = "Symbol", Text = "Symbol" } };
            List<object> items = new List<object>();
            for (int i = 0; i < 6; i++)
            {
                // Six rows with a page limit of four: the first page shows four, and Right moves
                // to a second page with the remaining two, including the row whose Symbol is null.
                items.Add(new Row { Symbol = i < 5 ? "S" + i : null });
            }
            panel.Items = items;

            Assert.Equal(4, panel.GetItemsCount());
            // Down moves the selection from the first item to the second.
            panel.SetFirstItemAsSelected();
            panel.KeyPressed(new KeyEventArgs(Keys.Down));
            Assert.Same(items[1], panel.GetActiveItem());

            panel.KeyPressed(new KeyEventArgs(Keys.Right));
            Assert.Equal(2, panel.GetItemsCount());
        }

        [Fact]
        public void HintTextboxShowsItsHintAfterInitAndClearsItOnFocus()
        {
            using (Form form = new Form())
            {
                HintTextbox box = new HintTextbox();
                TextBox other = new TextBox();
                form.Controls.Add(box);
                form.Controls.Add(other);
                box.HintText = "Szukaj...";
                box.Init();
                Assert.Equal("Szukaj...", box.Text);

                // The form must be shown for Focus to work, and DoEvents lets the focus events run
                // before Text is checked. Leaving the empty box puts the hint back.
                form.Show();
                box.Focus();
                Application.DoEvents();
                Assert.Equal(string.Empty, box.Text);

                other.Focus();
                Application.DoEvents();
                Assert.Equal("Szukaj...", box.Text);
            }
        }
    }
}
