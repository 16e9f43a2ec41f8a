namespace Klient.Klasy
{
    /// <summary>
    /// Notices the observed parts of the program (start, database, server connection, battery,
    /// Wi-Fi, IP address) send to their watchers.
    /// </summary>
    public enum Message
    {
        SettingParameters,
        TryingConnectToLocalDatabase,
        ErrorOccuredWhileTryingConnectToLocalDatabase,
        ErrorOccuredWhileConnectingToServer,
        IdentificationSuccessfull,
        IdentificationError,
        Timeout,
        ObtainingIPAddressNotify,
        WirelessNetworkInRangeNotify,
        WirelessNetworkOutOfRangeNotify,
        SignalLevelNotify,
        BatteryLevelNotify,
        ErrorReadingBatteryLevel
    }
}
