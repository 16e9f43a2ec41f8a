/*
 * Converts search-method enum values to and from integers, accepting only the three methods listed
 * in the array when reading back.
 */
namespace Klient.Klasy
{
	class SearchingProductsMethods
	{
		private SearchingProductMethods[] _searchingProductsMethods = new SearchingProductMethods[]
		{
			SearchingProductMethods.ByBarcode,
			SearchingProductMethods.BySymbol,
			SearchingProductMethods.ByName
		};

		public int ConvertMethodToInt(SearchingProductMethods searchingProductMethod)
		{
			return (int) searchingProductMethod;
		}


		public SearchingProductMethods GetSearchingMethodFromInt(int searchingMethodAsInt)
		{
			// Any integer that matches none of the listed methods, such as a stale stored value,
			// falls back to ByBarcode.
			SearchingProductMethods methodToReturn = SearchingProductMethods.ByBarcode;

			foreach (SearchingProductMethods item in _searchingProductsMethods)
			{
				if ((int) item == searchingMethodAsInt)
				{
					methodToReturn = item;
					break;
				}
			}

			return methodToReturn;
		}


	}
}
