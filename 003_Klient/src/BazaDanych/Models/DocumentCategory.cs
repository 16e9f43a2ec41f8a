/*
 * Plain data holder that pairs a document category's numeric id with its display name, with no
 * validation or defaults.
 */
namespace Klient.BazaDanych.Models
{
    public class DocumentCategory
    {
        private int _id;
        private string _name;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }  
}
