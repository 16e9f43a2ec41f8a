namespace Transmission
{
    /// <summary>
    /// Gives the transmitter for the printer the parameters name.
    /// </summary>
    public class Transmission
    {
        private readonly TransmissionParameters _parameters;

        public Transmission(TransmissionParameters parameters)
        {
            _parameters = parameters;
        }

        public ITransmitter GetTransmitter()
        {
            return new TcpTransmitter(_parameters.Address, _parameters.Port);
        }
    }
}
