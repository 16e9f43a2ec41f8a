/*
 * Builds a numeric format string with accuracy decimal places, so an accuracy of 2 gives "#0.00".
 */
namespace Klient.Common
{
    class DisplayingFormat
    {
        public string Get(int accuracy)
        {
            string format = "#0.";
            for (int i = 0; i < accuracy; i++)
            {
                format += "0";
            }

            return format;
        }
    }
}
