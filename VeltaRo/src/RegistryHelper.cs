using System;
using Microsoft.Win32;

namespace VeltaRo
{
    /// <summary>
    /// Options kept in the registry under HKEY_CURRENT_USER\Software\Bellevex\PelbeTix.
    /// </summary>
    public static class RegistryHelper
    {
        private const string KeyName = @"HKEY_CURRENT_USER\Software\Bellevex\PelbeTix";

        /// <summary>
        /// True when the DWORD value EnableLabForm is non-zero; absent means false.
        /// </summary>
        public static bool EnableLabForm
        {
            get
            {
                object value = Registry.GetValue(KeyName, "EnableLabForm", null);
                return value != null && Convert.ToInt32(value) != 0;
            }
        }
    }
}
