// Stand-in for the Xamarin.FFImageLoading package's ITransformation (not the package itself): what a
// CachedImage's Transformations list holds.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}
