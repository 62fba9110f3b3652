// Stand-in for the phone's registry state API: hands on to Microsoft.Win32.Registry (under Mono,
// HKEY_LOCAL_MACHINE is kept in /etc/mono/registry/LocalMachine).
using Microsoft.Win32;

namespace Microsoft.WindowsMobile.Status
{
    public class RegistryState
    {
        private string key;
        private string valueName;

        public RegistryState(string key, string valueName)
        {
            this.key = key;
            this.valueName = valueName;
        }

        /// <summary>
        /// The value, or null when the key or the value is missing.
        /// </summary>
        public object CurrentValue
        {
            get { return Registry.GetValue(key, valueName, null); }
        }
    }
}
