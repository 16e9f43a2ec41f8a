/*
 * Inclusive From..To item-index range of one page, with its key.
 */
namespace CustomListViewPanel
{
    class Section
    {
        public int Id { get; set; }
        public int From { get; set; }
        public int To { get; set; }
    }
}
