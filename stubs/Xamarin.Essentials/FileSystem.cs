// Stand-in for the Xamarin.Essentials package (not the package itself): FileSystem gives real folders,
// the app's files and cache folders (see AppData.cs).
namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory => AppData.Root;

        public static string CacheDirectory => AppData.Cache;
    }
}
