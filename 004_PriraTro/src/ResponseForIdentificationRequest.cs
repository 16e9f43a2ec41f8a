/*
 * Builds the reply to an identification request: a KomunikatClass of RodzajTabeli.Pusta whose
 * Pole01 is the status word Success or Error and whose Pole02 carries a matching text for the
 * user.
 */
namespace PriraTro
{
    public class ResponseForIdentificationRequest
    {
        private string Success = "Success";
        private string Error = "Error";

        public KomunikatClass Get(bool isSuccess)
        {
            if (isSuccess)
            {
                KomunikatClass outCommunique = new KomunikatClass(RodzajTabeli.Pusta);
                outCommunique.Pole01 = Success;
                outCommunique.Pole02 = "Identyfikacja użytkownika przebiegła pomyślnie";
                return outCommunique;
            }
            else
            {
                KomunikatClass outCommunique = new KomunikatClass(RodzajTabeli.Pusta);
                outCommunique.Pole01 = Error;
                outCommunique.Pole02 = "Błąd identyfikacji użytkownika";
                return outCommunique;
            }
        }
    }
}
