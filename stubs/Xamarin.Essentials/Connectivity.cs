// Stand-in for the Xamarin.Essentials package (not the package itself): Connectivity reports Internet,
// or the NetworkAccess named in SIS_NETWORK_ACCESS (e.g. "None").
using System;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Internet = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            Enum.TryParse(Environment.GetEnvironmentVariable("SIS_NETWORK_ACCESS"), true, out NetworkAccess access) ? access : NetworkAccess.Internet;
    }
}
