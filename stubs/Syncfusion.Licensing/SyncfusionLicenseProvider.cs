// Stand-in for the Syncfusion.Licensing package (not the package itself): RegisterLicense registers the key it
// is given, and only that key; it adds no key of its own.
using System.Collections.Generic;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        static readonly List<string> registeredKeys = new List<string>();

        public static void RegisterLicense(string licenseKey)
        {
            lock (registeredKeys)
            {
                registeredKeys.Add(licenseKey);
            }
        }
    }
}
