// Stand-in for the Xamarin.FFImageLoading.Transformations package (not the package itself): the circle and
// colour-matrix transformations the app puts on its CachedImages, holding their settings.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
        public double BorderSize { get; set; }

        public string BorderHexColor { get; set; }
    }

    public class ColorSpaceTransformation : ITransformation
    {
        public ColorSpaceTransformation(float[][] rgbawMatrix)
        {
            RGBAWMatrix = rgbawMatrix;
        }

        public float[][] RGBAWMatrix { get; set; }
    }

    public static class FFColorMatrix
    {
        /// <summary>Rows R, G, B, A and the offsets W: grey from the luminance of each pixel.</summary>
        public static readonly float[][] GrayscaleColorMatrix = new float[][]
        {
            new float[] { 0.299f, 0.299f, 0.299f, 0f, 0f },
            new float[] { 0.587f, 0.587f, 0.587f, 0f, 0f },
            new float[] { 0.114f, 0.114f, 0.114f, 0f, 0f },
            new float[] { 0f, 0f, 0f, 1f, 0f },
            new float[] { 0f, 0f, 0f, 0f, 1f },
        };

        /// <summary>Rows R, G, B, A and the offsets W: a warm, faded instant-photo look.</summary>
        public static readonly float[][] PolaroidColorMatrix = new float[][]
        {
            new float[] { 1.438f, -0.062f, -0.062f, 0f, 0f },
            new float[] { -0.122f, 1.378f, -0.122f, 0f, 0f },
            new float[] { -0.016f, -0.016f, 1.483f, 0f, 0f },
            new float[] { 0f, 0f, 0f, 1f, 0f },
            new float[] { -0.03f, 0.05f, -0.02f, 0f, 1f },
        };
    }
}
