/*
 * Gathers this device's identification data and packs it into an empty-table Komunikat tagged
 * IdentificationData, ready to send. Pole01 to Pole10 carry, in order, IP address, serial number,
 * device type, database, SQL server, SQL user name and password, and Subiekt user name, password
 * and surname. ValueBool carries the integrated-security flag, so any reader of the message
 * depends on this exact field mapping.
 */
using Klient.Klasy;
using Klient.Identification;

namespace Klient
{
    public class GetIdentificationCommuniqueToSend
    {
        public Komunikat Do()
        {
            Identification.IdentificationData identificationData = new GetIdentificationData().Do();

            var komunikatToSend = new Klasy.Komunikat(TypTabeli.Pusta);
            komunikatToSend.KomunikatKomenda = KomendaKomunikatu.IdentificationData;
            komunikatToSend.Pole01 = identificationData.IpAddress;
            komunikatToSend.Pole02 = identificationData.DeviceSerialNumber;
            komunikatToSend.Pole03 = identificationData.DeviceType;
            komunikatToSend.Pole04 = identificationData.Database;
            komunikatToSend.Pole05 = identificationData.SqlServer;
            komunikatToSend.Pole06 = identificationData.SqlUserName;
            komunikatToSend.Pole07 = identificationData.SqlUserPassword;
            komunikatToSend.Pole08 = identificationData.SubiektUserName;
            komunikatToSend.Pole09 = identificationData.SubiektUserPassword;
            komunikatToSend.Pole10 = identificationData.SubiektUserSurname;
            komunikatToSend.ValueBool = identificationData.IntegratedSecurity;

            return komunikatToSend;
        }
    }
}
