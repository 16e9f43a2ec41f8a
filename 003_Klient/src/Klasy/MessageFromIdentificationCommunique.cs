namespace Klient.Klasy
{
    /// <summary>
    /// Reads the server's answer to the identification: Pole01 is "Success" or "Error".
    /// </summary>
    public class MessageFromIdentificationCommunique
    {
        public bool IsIdentificationSuccessfull(Komunikat response)
        {
            return response.Pole01 == "Success";
        }
    }
}
