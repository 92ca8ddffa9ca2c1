// Stand-in for Xam.Plugin.Connectivity, which no registry serves for net10.0: only the members the
// app calls. IsConnected is true while a network interface is up, loopback included, because the
// API stand-in lives on loopback.
using System.Linq;
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Connectivity Current { get; } = new Connectivity();
    }

    public class Connectivity
    {
        public bool IsConnected => NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback && n.OperationalStatus != OperationalStatus.Down);
    }
}
