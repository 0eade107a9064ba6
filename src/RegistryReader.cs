using Microsoft.Win32;

namespace SceneryProfiler
{
    /// <summary>
    /// Reads registry values as strings. Every failure gives an empty string, never an exception.
    /// </summary>
    public class RegistryReader
    {
        // root key - HKEY_CURRENT_USER
        public static string Read(string key, string val)
        {
            // Stays empty when the key or the value is missing, or when reading fails.
            string value = string.Empty;

            try
            {
                // Opening the registry key
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(key))
                // If key is valid
                if (rk != null)
                {
                    // Get All the values 
                    string[] values = rk.GetValueNames();
                    // CompareTo is case-sensitive and culture-based, so a value name that differs
                    // only in case is not matched.
                    foreach (string valueName in values)
                    {
                        // incase you dont have the key then return empty
                        if (valueName.CompareTo(val) == 0)
                        {
                            // Key and value is matched return value 
                            value = rk.GetValue(val).ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            return value;
        }

        // for other root keys pass the root as well
        public static string Read(RegistryKey root, string key, string val)
        {
            // Same as the HKEY_CURRENT_USER overload, but under the given root. A null root throws
            // inside the try and gives an empty string.
            string value = string.Empty;

            try
            {
                // Opening the registry key
                using (RegistryKey rk = root.OpenSubKey(key))
                // If key is valid
                if (rk != null)
                {
                    // Get All the values 
                    string[] values = rk.GetValueNames();
                    foreach (string valueName in values)
                    {
                        // incase you dont have the key then return empty
                        if (valueName.CompareTo(val) == 0)
                        {
                            // Key and value is matched return value 
                            value = rk.GetValue(val).ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            return value;
        }
    }
}
