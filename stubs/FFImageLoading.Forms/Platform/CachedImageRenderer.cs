// Stand-in for the Xamarin.FFImageLoading.Forms Android platform's CachedImageRenderer (not the package itself):
// Init, which the Android head calls before Forms starts; there is no platform renderer here.
namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static bool Initialized { get; private set; }

        public static void Init(bool? enableFastRenderer)
        {
            Initialized = true;
        }
    }
}
