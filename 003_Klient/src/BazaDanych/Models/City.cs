/*
 * Two plain data holders: a warehouse's id and name, and a document's price level id.
 */
namespace Klient.BazaDanych.Models
{
    public class Warehouse
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    class PriceLevelForDocument
    {
        public int DocumentId { get; set; }

        public int PriceLevelId { get; set; }
    }
}
