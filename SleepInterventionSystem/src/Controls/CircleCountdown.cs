/*
 * Draws a countdown ring with SkiaSharp: a full background circle, then a gradient arc whose
 * length follows Progress. All five bindable properties share one change handler that invalidates
 * the surface. Any property update therefore triggers a fresh OnPaintSurface, which recomputes
 * size, stroke, radius and arc from the current values. No drawing state is kept between frames.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    /// <summary>
    /// 倒计时圆环：底圈为 CircleColor，进度弧（0~1）从顶部顺时针，颜色由 ProgressStartColor 渐变到 ProgressEndColor
    /// </summary>
    public class CircleCountdown : SKCanvasView
    {
        /// <summary>
        /// Progress is clamped to 0..1 only while drawing; the stored value itself is not limited.
        /// </summary>
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(CircleCountdown), 0d, propertyChanged: OnPropertyChanged);
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(CircleCountdown), 5f, propertyChanged: OnPropertyChanged);
        public static readonly BindableProperty ProgressStartColorProperty = BindableProperty.Create(nameof(ProgressStartColor), typeof(Color), typeof(CircleCountdown), Color.White, propertyChanged: OnPropertyChanged);
        public static readonly BindableProperty ProgressEndColorProperty = BindableProperty.Create(nameof(ProgressEndColor), typeof(Color), typeof(CircleCountdown), Color.White, propertyChanged: OnPropertyChanged);
        public static readonly BindableProperty CircleColorProperty = BindableProperty.Create(nameof(CircleColor), typeof(Color), typeof(CircleCountdown), Color.FromRgba(255, 255, 255, 80), propertyChanged: OnPropertyChanged);

        private static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CircleCountdown)?.InvalidateSurface();
        }

        public double Progress
        {
            get => (double)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public float StrokeWidth
        {
            get => (float)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }

        public Color ProgressStartColor
        {
            get => (Color)GetValue(ProgressStartColorProperty);
            set => SetValue(ProgressStartColorProperty, value);
        }

        public Color ProgressEndColor
        {
            get => (Color)GetValue(ProgressEndColorProperty);
            set => SetValue(ProgressEndColorProperty, value);
        }

        public Color CircleColor
        {
            get => (Color)GetValue(CircleColorProperty);
            set => SetValue(CircleColorProperty, value);
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            var info = e.Info;
            var canvas = e.Surface.Canvas;
            // The whole canvas is cleared each frame so a shorter arc does not leave pixels from
            // the previous one.
            canvas.Clear();

            var size = Math.Min(info.Width, info.Height);
            // StrokeWidth is in view units and is scaled by canvas pixels per view unit, never
            // below 1. For example, 5 on a 300 px canvas for a 100-unit view gives 15 px.
            // Math.Max(1d, Width) keeps the division away from zero or negative widths.
            var stroke = StrokeWidth * Math.Max(1f, info.Width / (float)Math.Max(1d, Width));
            // The radius is reduced by the full stroke rather than half, leaving a margin. For
            // example, a size of 300 and a stroke of 15 give a radius of 135. If the stroke is
            // half the size or more, nothing is drawn, not even the background ring.
            var radius = size / 2f - stroke;
            if (radius <= 0)
                return;
            var center = new SKPoint(info.Width / 2f, info.Height / 2f);
            var rect = new SKRect(center.X - radius, center.Y - radius, center.X + radius, center.Y + radius);

            // The background ring is drawn first so the progress arc paints over it.
            using (var paint = new SKPaint { Style = SKPaintStyle.Stroke, StrokeWidth = stroke, IsAntialias = true, Color = CircleColor.ToSKColor() })
            {
                canvas.DrawCircle(center, radius, paint);
            }

            // For example, Progress 0.25 gives 90°. Values above 1 draw a full circle, and zero or
            // negative values skip the arc after the background is drawn.
            var sweep = (float)(Math.Max(0d, Math.Min(1d, Progress)) * 360d);
            if (sweep <= 0)
                return;
            using (var paint = new SKPaint { Style = SKPaintStyle.Stroke, StrokeWidth = stroke, IsAntialias = true, StrokeCap = SKStrokeCap.Round })
            {
                // The two colors are spread around the full circle about the center, so a short
                // arc shows only part of the transition.
                paint.Shader = SKShader.CreateSweepGradient(center, new[] { ProgressStartColor.ToSKColor(), ProgressEndColor.ToSKColor() });
                using (var path = new SKPath())
                {
                    // Starting at -90° puts the arc's start at the top, and a positive sweep runs
                    // clockwise in Skia's y-down coordinates.
                    path.AddArc(rect, -90, sweep);
                    canvas.DrawPath(path, paint);
                }
            }
        }
    }
}
