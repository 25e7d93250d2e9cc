/*
 * Plain stand-in for the vendor's licence (activation) server that ActivationClient.ActivationManager
 * calls. It always refuses: no machine is registered with it, so no activation is ever granted.
 */
namespace LicenseServer
{
    public static class ActivationServer
    {
        public static bool Activate(string product, string machineName, string licenseKey, out string message)
        {
            message = "The licence server does not know machine " + machineName + " for " + product + ".";
            return false;
        }
    }
}
