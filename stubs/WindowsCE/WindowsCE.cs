// Plain stand-ins for the Windows CE / Windows Mobile assemblies (Microsoft.WindowsCE.Forms,
// Microsoft.WindowsMobile.Status), which exist only on the device OS. A desktop has a real keyboard and
// mains power, so the soft input panel only keeps its state and the battery reads as full.
namespace Microsoft.WindowsCE.Forms
{
    /// <summary>The device's on-screen keyboard; here it only remembers whether it is shown.</summary>
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }
}

namespace Microsoft.WindowsMobile.Status
{
    public enum BatteryLevel
    {
        VeryHigh = 81
    }

    public static class SystemState
    {
        public static BatteryLevel PowerBatteryStrength
        {
            get { return BatteryLevel.VeryHigh; }
        }
    }
}
