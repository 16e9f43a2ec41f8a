/*
 * Holds a fixed list of sixteen PriceLevel entries and hands it out through Get. One entry has Id
 * 0 and fifteen have the negative Ids -1 to -15, each with a Polish display name.
 */
using System.Collections.Generic;

namespace PriraTro.Database.Model
{
    class ConstantPricesLevels
    {
        /// <summary>
        /// The list is built in a field initializer, so each ConstantPricesLevels object gets its
        /// own list with the same contents. The Ids run without gaps from 0 down to -15, and no two
        /// entries share an Id.
        /// </summary>
        readonly IEnumerable<PriceLevel> _pricesLevels = new List<PriceLevel>()
                {
                    new PriceLevel(){Id = 0, Name = "Cena kartotekowa"},
                    new PriceLevel(){Id = -1, Name = "Cena z ostatniej dostawy"},
                    new PriceLevel(){Id = -2, Name = "Średnia ważona cena z istniejących dostaw"},
                    new PriceLevel(){Id = -3, Name = "Średnia arytmetyczna cena z istniejących dostaw"},
                    new PriceLevel(){Id = -4, Name = "Cena z najstarszej, istniejącej dostawy"},
                    new PriceLevel(){Id = -5, Name = "Cena z najmłodszej, istniejącej dostawy"},
                    new PriceLevel(){Id = -6, Name = "Minimalna cena z istniejących dostaw"},
                    new PriceLevel(){Id = -7, Name = "Maksymalna cena z istniejących dostaw"},
                    new PriceLevel(){Id = -8, Name = "Minimalna cena dostawy"},
                    new PriceLevel(){Id = -9, Name = "Maksymalna cena dostawy"},
                    new PriceLevel(){Id = -10, Name = "Ostatnia cena sprzedaży"},
                    new PriceLevel(){Id = -11, Name = "Ostatnia cena sprzedaży kontrahenta"},
                    new PriceLevel(){Id = -12, Name = "Ostatnia cena zakupu"},
                    new PriceLevel(){Id = -13, Name = "Ostatnia cena zakupu kontrahenta"},
                    new PriceLevel(){Id = -14, Name = "Ostatnia cena przychodu"},
                    new PriceLevel(){Id = -15, Name = "Ostatnia cena sprzedaży kontrahenta z rabatem"}
                };

        /// <summary>
        /// Returns the same stored list object on every call, not a copy, typed only as
        /// IEnumerable.
        /// </summary>
        public IEnumerable<PriceLevel> Get()
        {
            return _pricesLevels;
        }
    }
}
