// Stand-in for the SkiaSharp.Views.Forms package (not the package itself): SKCanvasView as a Xamarin.Forms view
// that paints with the real SkiaSharp. On each InvalidateSurface (and when its size changes) it makes a raster
// surface of its laid-out size and calls OnPaintSurface, which raises PaintSurface.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        readonly object paintLock = new object();
        SKSurface surface;

        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>The size in pixels of the surface last painted.</summary>
        public SKSize CanvasSize { get; private set; }

        /// <summary>Paints the view anew.</summary>
        public void InvalidateSurface()
        {
            int width = (int)Math.Round(Width);
            int height = (int)Math.Round(Height);
            // Nothing to paint on before the view is laid out.
            if (width <= 0 || height <= 0)
                return;
            lock (paintLock)
            {
                var info = new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);
                if (surface == null || CanvasSize.Width != width || CanvasSize.Height != height)
                {
                    surface?.Dispose();
                    surface = SKSurface.Create(info);
                    CanvasSize = new SKSize(width, height);
                }
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
            }
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            PaintSurface?.Invoke(this, e);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }
    }

    public static class Extensions
    {
        public static SKColor ToSKColor(this Color color)
        {
            return new SKColor(ToByte(color.R), ToByte(color.G), ToByte(color.B), ToByte(color.A));
        }

        static byte ToByte(double component)
        {
            return (byte)Math.Round(Math.Clamp(component, 0d, 1d) * 255d);
        }
    }
}
