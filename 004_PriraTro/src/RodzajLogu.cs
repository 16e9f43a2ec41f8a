/// <summary>
/// Log entry kinds. ServerStarted is set to 1 and each later member counts up from it, so no member
/// has the value 0, which is default(RodzajLogu).
/// </summary>
public enum RodzajLogu
{
    ServerStarted = 1,
    ServerStopped,
    SQLConnected,
    SQLDisconnected,
    SubiektStarted,
    ClientConnected,
    ClientDisconnected,
    QueryRead,
    QuerySent,
    ErrorStartServer,
    ErrorSQLConnect,
    ErrorSubiektStart,
    ErrorQueryRead,
    ErrorQuerySend,
    SubiektDokumentDone,
    ErrorSubiektDokument,
    ClientPingTimeout,
    ClientInactivityTimeout,
    DocumentPrintedSuccesfull,
    DocumentPrintingError,
    SubiektGtInstanceIsRunning,
    ErrorRunningSubiektGtInstance,
    InstallingProgramOnCollectorError
};
