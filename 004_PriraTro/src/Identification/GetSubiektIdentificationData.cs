/*
 * Picks the source of Subiekt identification data: the incoming KomunikatClass by default, or the
 * configured defaults when Parametry.UseDefaultIdentificationDataToRunSubiektInstance is true.
 */
namespace PriraTro.Identification
{
    public class GetSubiektIdentificationData
    {
        public SubiektIdentificationData Do(KomunikatClass komunikat, string collectorId)
        {
            SubiektIdentificationData subiektIdentificationData = null;
            
            if (! Parametry.UseDefaultIdentificationDataToRunSubiektInstance)
	        {
		        subiektIdentificationData = new IdentificationDataFromCommunique().Get(komunikat);
	        }
            else
            {
                subiektIdentificationData = new DefaultSubiektGtIdentificationData().Get();
            }

            return subiektIdentificationData;
        }
    }
}
