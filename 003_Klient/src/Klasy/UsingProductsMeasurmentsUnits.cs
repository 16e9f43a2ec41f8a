/*
 * Converts UsingProductMeasurmentUnit values to integers and back, mapping integers back by
 * searching a fixed array of the three known values.
 */
namespace Klient.Klasy
{ 
    class UsingProductsMeasurmentsUnits
    {
        private UsingProductMeasurmentUnit[] _usingProductsUnitsMethods = new UsingProductMeasurmentUnit[]
        {
            UsingProductMeasurmentUnit.UseBasic,
            UsingProductMeasurmentUnit.UseDefined,
            UsingProductMeasurmentUnit.AskIfMoreThanOne
        };

        public int ConvertMethodToInt(UsingProductMeasurmentUnit usingProductMeasurmentUnitMethod)
        {
            return (int) usingProductMeasurmentUnitMethod;
        }

        /// <summary>
        /// An integer matching none of the three values falls back to UseBasic, so the result is
        /// always one of the known members; for example, an unknown number such as 99 returns
        /// UseBasic.
        /// </summary>
        public UsingProductMeasurmentUnit GetUsingProductUnitMethodFromInt(int usingProductUnitMethodAsInt)
        {
            var returnedMethod = UsingProductMeasurmentUnit.UseBasic;

            foreach(var method in _usingProductsUnitsMethods)
            {
                if((int) method == usingProductUnitMethodAsInt)
                {
                    returnedMethod = method;

                    break;
                }
            }

            return returnedMethod;
        }
    }
}
