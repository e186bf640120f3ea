// Stand-in (stubs/) for the maker's machine-code licence library. This is a licence check and
// stays in force: there is no valid key, so no key gives a machine code.
namespace Prirelin.EldaRo.Controls
{
    public static class DICodeUtil
    {
        private static string _LicenseKey;

        public static void SetLicenseKey(string key)
        {
            _LicenseKey = key;
        }

        /// <summary>
        /// The machine code for the licensed key; no key is valid, so this is always null.
        /// </summary>
        public static string GetMachineCode()
        {
            return null;
        }
    }
}
