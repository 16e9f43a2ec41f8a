/*
 * Plain data holder pairing an integer Id with a Name, both exposed as read-write properties over
 * private fields.
 */
namespace PriraTro.Database.Model
{
    class DocumentCategory
    {
        private int id;
        private string name;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

    }
}
