/*
 * Plain data holder pairing a price level's numeric Id with its Name.
 */
namespace PriraTro.Database.Model
{
    class PriceLevel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
