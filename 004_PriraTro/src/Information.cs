/*
 * Declares a set of named events and outcomes covering server start and stop, client connections
 * and timeouts, document printing, queries, SQL Server connection, collector installs and Subiekt
 * GT instances.
 */
namespace PriraTro
{
    /// <summary>
    /// Members have no explicit values, so each takes its declaration position from zero, and
    /// reordering them changes those numbers.
    /// </summary>
    public enum Information
    {
        ErrorStartServer,
        ServerStartedSuccesfull,
        ClientConnected,
        ClientSendCommand,
        ClientDisconnected,
        ClientInactivityTimeout,
        ClientPingTimeout,
        ServerStopped,
        DocumentPrintingError,
        DocumentPrintedSuccesfull,
        QueryRead,
        SubiektDokumentDone,
        ErrorSubiektDokument,
        QuerySend,
        ErrorQuerySend,
        SqlServerErrorConnected,
        SuccesfullConnectedToSqlServer,
        InstallingProgramOnCollectorError,
        SubiektGtInstanceIsRunning,
        ErrorRunningSubiektGtInstance
    }
}
