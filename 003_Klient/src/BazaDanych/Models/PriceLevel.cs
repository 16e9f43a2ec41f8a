/*
 * Plain holder pairing a price level's numeric Id with its Name, with no logic of its own.
 */
namespace Klient.BazaDanych.Models
{
    class PriceLevel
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
