using System.Net.NetworkInformation;

namespace NORBEDOR
{
    /// <summary>
    /// The device identity sent to the server: the MAC address of the first network interface
    /// that is up, loopback aside.
    /// </summary>
    class macAddress
    {
        public string GetMACAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    return nic.GetPhysicalAddress().ToString();
                }
            }
            return "";
        }
    }
}
