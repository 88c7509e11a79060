/*
 * Draws a filled circle in the bindable Color on a SkiaSharp canvas, and repaints whenever Color
 * changes because the property-changed callback invalidates the surface.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SleepInterventionSystem.Controls
{
    public class Circle : SKCanvasView
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            propertyName: nameof(Color),
            returnType: typeof(Color),
            declaringType: typeof(Circle),
            defaultValue: Color.Black,
            BindingMode.OneWay,
            propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Runs on every Color change. InvalidateSurface schedules OnPaintSurface, so the new color
        /// appears without any other call.
        /// </summary>
        private static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var target = bindable as Circle;
            target?.InvalidateSurface();
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            var info = e.Info;
            var surface = e.Surface;
            var canvas = surface.Canvas;

            var size = Math.Min(info.Width, info.Height);

            canvas.Clear();

            canvas.Save();

            // size / 2 is integer division before the cast. For a 200 by 100 surface, size is 100
            // and the rectangle spans 50 to 100, so the circle is centred at (50, 50) with a
            // radius of rect.Height, 50.
            var rect = new SKRect((float)(size / 2), (float)(size / 2), size, size);
            var paint = new SKPaint
            {
                Style=SKPaintStyle.Fill,
                Color=Color.ToSKColor()
            };
            canvas.DrawCircle(rect.Location, rect.Height, paint);

            canvas.Restore();
        }
    }
}
