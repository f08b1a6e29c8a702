/*
 * Stand-in for the outside sign-in and licence component that the server connection control asks
 * for the licence mode and the secure gateway port. No licence server or sign-in exists here:
 * the licence check always refuses (it never answers AuthenticationAndGateway), and the gateway
 * port is read from the application setting "GatewaySecurePort" (443 when absent).
 */
using System.Configuration;

namespace Historian.AIM.Manager.Helper
{
    /// <summary>
    /// Licence modes the sign-in component can report.
    /// </summary>
    public enum LicenseModeEnum
    {
        /// <summary>No licence for sign-in or gateway.</summary>
        None = 0,

        /// <summary>Licensed for sign-in and the secure gateway.</summary>
        AuthenticationAndGateway = 1
    }

    /// <summary>
    /// Licence mode and gateway settings of the sign-in component.
    /// </summary>
    public static class SSOConfigurationHelper
    {
        private const int DEFAULT_GATEWAY_SECURE_PORT = 443;

        /// <summary>
        /// Gets the licence mode; no licence can be checked here, so this always refuses.
        /// </summary>
        public static LicenseModeEnum GetLicenseMode()
        {
            return LicenseModeEnum.None;
        }

        /// <summary>
        /// Gets the secure gateway port from the setting "GatewaySecurePort".
        /// </summary>
        public static int GetGatewaySecurePort()
        {
            int port;
            string setting = ConfigurationManager.AppSettings["GatewaySecurePort"];
            if (int.TryParse(setting, out port) && port > 0 && port <= 65535)
            {
                return port;
            }
            return DEFAULT_GATEWAY_SECURE_PORT;
        }
    }
}
