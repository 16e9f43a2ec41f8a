/*
 * Reads an identifier from the Windows CE kernel through the KernelIoControl P/Invoke and turns
 * eight of its bytes into a hexadecimal string, or returns an empty string if an exception is
 * thrown.
 */
namespace Klient
{
    public class UnitechDeviceIDWinMobile
    {
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint = "KernelIoControl", SetLastError = true)]
        private static extern bool KernelIoControl(int dwIoControlCode, System.IntPtr lpInBuf, int nInBufSize, byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned);
        private static int METHOD_BUFFERED = 0;
        private static int FILE_ANY_ACCESS = 0;
        private static int FILE_DEVICE_HAL = 257;
        /// <summary>
        /// Device type goes in the upper 16 bits and access in bits 14–15; with zero access and
        /// method this evaluates to (257 &lt;&lt; 16) | 84.
        /// </summary>
        private static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL << 16) | (FILE_ANY_ACCESS << 14) | 84 | METHOD_BUFFERED);
        public string GetSerialNumber()
        {
            try
            {
                byte[] lpBuffer = new byte[512];
                int outsize = lpBuffer.Length;
                int bytesout = 0;
                KernelIoControl(IOCTL_HAL_GET_DEVICEID, System.IntPtr.Zero, 0, lpBuffer, outsize, ref bytesout);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Bytes 20 through 27 are formatted without zero padding, so 0x0A becomes "A" and
                // 0xFF "FF", giving 8 to 16 characters.
                for (int cnt = 20; cnt < 28; cnt++)
                {
                    sb.Append(string.Format("{0:X}", (lpBuffer[cnt])));
                }
                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
