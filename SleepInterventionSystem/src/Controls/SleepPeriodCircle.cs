/*
 * Draws a ring of coloured arcs on a SkiaSharp canvas, one arc for each run of equal YValue in the
 * bound DataPoint collection, with each arc's length set by elapsed TimeSpan over MaximumValue.
 * Setting DataPointCollection subscribes to its changes and tracks the newest point as
 * CurrentDataPoint. Changes to that point's YValue, to the collection, or to the stroke, colour
 * and start-angle properties invalidate the surface. OnPaintSurface centres a square drawing area
 * and calls DrawProgressCircle, which groups arcs by status into one path per colour. The static
 * CanUpdate flag, shared by every instance, suppresses these redraws while it is false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using SelreLix.MindBody.Core;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
	public class SleepPeriodCircle : SKCanvasView
	{
		/// <summary>
		/// Stroke thickness in pixels; the ring's bounding square is inset by half of it, and a
		/// zero or negative width draws nothing.
		/// </summary>
		public static readonly BindableProperty StrokeWidthProperty =
	BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(SleepPeriodCircle), 10f, BindingMode.TwoWay, null, OnPropertyChanged);

		public static readonly BindableProperty DataPointCollectionProperty =
			BindableProperty.Create(nameof(DataPointCollection), typeof(ObservableCollection<DataPoint>), typeof(SleepPeriodCircle), new ObservableCollection<DataPoint>(), BindingMode.TwoWay, null, OnDataPointCollectionPropertyChanged);

		private static void OnDataPointCollectionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is SleepPeriodCircle period)
			{
				period.OnDataPointCollectionChanged();
			}
		}

		/// <summary>
		/// Subscribes to the newly set collection and points CurrentDataPoint at its last item, or
		/// clears it when the collection is empty; no redraw is requested on this path.
		/// </summary>
		private void OnDataPointCollectionChanged()
		{
			if (DataPointCollection != null)
			{
				DataPointCollection.CollectionChanged += DataPointCollection_CollectionChanged;
				if (DataPointCollection.Count > 0)
				{
					CurrentDataPoint = DataPointCollection.Last();
				}
				else
				{
					CurrentDataPoint = null;
				}
			}
		}

		/// <summary>
		/// Only the last added item becomes the current point; removals, resets and other changes
		/// without new items clear it. The current point is updated before the CanUpdate check, so
		/// it stays tracked even while redraws are paused.
		/// </summary>
		private void DataPointCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null && e.NewItems.Count > 0)
			{
				DataPoint data = e.NewItems[e.NewItems.Count - 1] as DataPoint;
				CurrentDataPoint = data;
			}
			else
			{
				CurrentDataPoint = null;
			}

			if (!CanUpdate)
			{
				return;
			}

			InvalidateSurface();
		}

		public float StrokeWidth
		{
			get { return (float)GetValue(StrokeWidthProperty); }
			set { SetValue(StrokeWidthProperty, value); }
		}
		public ObservableCollection<DataPoint> DataPointCollection
		{
			get { return (ObservableCollection<DataPoint>)GetValue(DataPointCollectionProperty); }
			set { SetValue(DataPointCollectionProperty, value); }
		}

		/// <summary>
		/// Static, so one switch pauses redrawing in every SleepPeriodCircle at once; it is checked
		/// before each InvalidateSurface call and at the start of painting.
		/// </summary>
		public static bool CanUpdate { get; set; } = true;

		/// <summary>
		/// Maps each YValue status to a ring colour; an empty list draws nothing.
		/// </summary>
		public static readonly BindableProperty ColorCollectionProperty =
			BindableProperty.Create(nameof(ColorCollection), typeof(List<PeriodColor>), typeof(SleepPeriodCircle), new List<PeriodColor>(), BindingMode.TwoWay, null, OnPropertyChanged);

		public List<PeriodColor> ColorCollection
		{
			get { return (List<PeriodColor>)GetValue(ColorCollectionProperty); }
			set { SetValue(ColorCollectionProperty, value); }
		}

		/// <summary>
		/// Angle in degrees where the first arc begins; SkiaSharp measures clockwise from three
		/// o'clock, so the default of -90 starts at the top.
		/// </summary>
		public static readonly BindableProperty StartAngleProperty =
			BindableProperty.Create(nameof(StartAngle), typeof(float), typeof(SleepPeriodCircle), -90f, BindingMode.TwoWay, null, OnPropertyChanged);

		public float StartAngle
		{
			get { return (float)GetValue(StartAngleProperty); }
			set { SetValue(StartAngleProperty, value); }
		}

		/// <summary>
		/// Full-circle span in milliseconds: a point whose TimeSpan equals this value lands 360
		/// degrees after StartAngle.
		/// </summary>
		public static readonly BindableProperty MaximumValueProperty =
			BindableProperty.Create(nameof(MaximumValue), typeof(double), typeof(SleepPeriodCircle), null, BindingMode.TwoWay);


		public double MaximumValue
		{
			get { return (double)GetValue(MaximumValueProperty); }
			set { SetValue(MaximumValueProperty, value); }
		}


		private DataPoint currentDataPoint;
		public DataPoint CurrentDataPoint
		{
			get
			{
				return currentDataPoint;
			}
			// Moves the PropertyChanged subscription from the previous point to the new one, so
			// only the newest point's YValue edits trigger redraws; assigning the same instance
			// does nothing.
			private set
			{
				if (currentDataPoint != value)
				{
					if (currentDataPoint != null)
					{
						currentDataPoint.PropertyChanged -= CurrentDataPoint_PropertyChanged;
					}
					currentDataPoint = value;
					if (currentDataPoint != null)
					{
						currentDataPoint.PropertyChanged += CurrentDataPoint_PropertyChanged;
					}
				}
			}
		}

		private void CurrentDataPoint_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!CanUpdate)
			{
				return;
			}
			if (e.PropertyName == nameof(DataPoint.YValue))
			{
				InvalidateSurface();
			}
		}

		public SleepPeriodCircle()
		{
		}

		SKImageInfo info;
		SKCanvas canvas;
		/// <summary>
		/// Draws in a centred square: for an 800x600 surface, isLandscape is true, space is 100 and
		/// width is 600, so the canvas shifts 100 pixels right.
		/// </summary>
		protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
		{
			if (!CanUpdate)
			{
				return;
			}

			info = args.Info;
			canvas = args.Surface.Canvas;

			bool isLandscape = info.Width > info.Height;
			int space = Math.Abs((info.Width - info.Height) / 2);
			int width = Math.Min(info.Width, info.Height);
			canvas.Translate(isLandscape ? space : 0, isLandscape ? 0 : space);

			canvas.Clear();

			canvas.Save();
			canvas.RotateDegrees(0, width / 2, width / 2);
			DrawProgressCircle(info, canvas);
			canvas.Restore();

		}

		private static void OnPropertyChanged(BindableObject bindable, object oldVal, object newVal)
		{
			if (!CanUpdate)
			{
				return;
			}
			(bindable as SleepPeriodCircle)?.InvalidateSurface();
		}

		/// <summary>
		/// Builds arcs in one pass: a run of equal YValue ends at the TimeSpan of the point just
		/// before the change. offsetAngle holds the total already swept, so each new sweep is the
		/// cumulative angle minus it. Runs with YValue -1 advance the angle without drawing, which
		/// leaves a gap. Any exception is logged rather than thrown.
		/// </summary>
		private void DrawProgressCircle(SKImageInfo info, SKCanvas canvas)
		{
			if (DataPointCollection == null || DataPointCollection.Count <= 0 || StrokeWidth <= 0 || ColorCollection.Count <= 0)
				return;

			try
			{

				// One bucket per distinct status in ColorCollection; duplicate statuses are
				// skipped, so Add never meets an existing key.
				var dPColors = new Dictionary<double, List<DrawableDataPoint>>();

				for (int i = 0; i < ColorCollection.Count; i++)
				{
					if (dPColors.ContainsKey(ColorCollection[i].Status))
						continue;
					dPColors.Add(ColorCollection[i].Status, new List<DrawableDataPoint>());
				}

				float startAngle = StartAngle;
				float sweepAngle = 0;
				var offsetAngle = 0f;
				var oldDataPoint = DataPointCollection[0];
				// Example with MaximumValue of 8h and points 0h Y1, 2h Y1, 3h Y2, 4h Y2: at i=2
				// the Y1 run gets a sweep of 2/8*360 = 90 starting from -90, then startAngle
				// becomes 0 and offsetAngle 90. The last point is handled after the loop.
				for (int i = 1; i < DataPointCollection.Count - 1; i++)
				{
					if (oldDataPoint.YValue != DataPointCollection[i].YValue)
					{
						sweepAngle = (float)(DataPointCollection[i - 1].TimeSpan.TotalMilliseconds * 360 / MaximumValue) - offsetAngle;
						if (oldDataPoint.YValue != -1)
						{
							dPColors[oldDataPoint.YValue].Add(new DrawableDataPoint { StartAngle = startAngle, SweepAngle = sweepAngle });
						}
						startAngle = startAngle + sweepAngle;
						offsetAngle += sweepAngle;
						oldDataPoint = DataPointCollection[i];
					}
				}
				var lastDataPoint = DataPointCollection.Last();
				// The loop stops before the last point, so a change at the last point is closed
				// here using the second-to-last point's TimeSpan.
				if (oldDataPoint.YValue != lastDataPoint.YValue)//最后一次数据变化
				{
					sweepAngle = (float)(DataPointCollection[DataPointCollection.Count - 2].TimeSpan.TotalMilliseconds * 360 / MaximumValue) - offsetAngle;
					if (oldDataPoint.YValue != -1)
					{
						dPColors[oldDataPoint.YValue].Add(new DrawableDataPoint { StartAngle = startAngle, SweepAngle = sweepAngle });
					}
					startAngle = startAngle + sweepAngle;
					offsetAngle += sweepAngle;
				}
				// The final run reaches the last point's TimeSpan; in the example above, 4/8*360 -
				// 90 = 90 degrees for Y2, starting at 0.
				sweepAngle = (float)(lastDataPoint.TimeSpan.TotalMilliseconds / MaximumValue) * 360 - offsetAngle;
				if (lastDataPoint.YValue != -1)
				{
					dPColors[lastDataPoint.YValue].Add(new DrawableDataPoint { StartAngle = startAngle, SweepAngle = sweepAngle });
				}

				int width = Math.Min(info.Width, info.Height);
				// Inset by half the stroke so the stroke stays inside the square: a width of 600
				// and a stroke of 10 give a rect from 5 to 595.
				var rect = new SKRect(StrokeWidth / 2, StrokeWidth / 2, width - StrokeWidth / 2, width - StrokeWidth / 2);

				foreach (var kv in dPColors)
				{
					var pColor = ColorCollection.FirstOrDefault(c => c.Status == kv.Key);
					if (pColor == null)
					{
						pColor = new PeriodColor
						{
							Status = kv.Key,
							Color = Color.Black,
						};
					}

					var ouploadPaint = new SKPaint
					{
						Style = SKPaintStyle.Stroke,
						Color = pColor.Color.ToSKColor(),
						StrokeWidth = StrokeWidth,
						IsAntialias = true
					};

					if (kv.Value.Count > 0)
					{
						// All arcs of one status go into a single path drawn with one paint, so
						// each colour is stroked once.
						using (var path = new SKPath())
						{
							foreach (var dp in kv.Value)
							{
								path.AddArc(rect, dp.StartAngle, dp.SweepAngle);
							}
							canvas.DrawPath(path, ouploadPaint);
						}
					}
				}

				canvas.Restore();
			}
			catch (Exception ex)
			{
				App.LogService.WriteError(ex, $"{nameof(SleepPeriodCircle)}.{nameof(DrawProgressCircle)}");
			}
		}

		/// <summary>
		/// Draws one arc in currentDP's colour, from oldDP's time to currentDP's time, or from
		/// StartAngle when oldDP is null. With MaximumValue of 8h, oldDP at 2h and currentDP at 3h,
		/// it starts at -90+90 = 0 and sweeps 45 degrees. It returns without drawing for a missing
		/// or -1 point, or when currentDP is not later than oldDP.
		/// </summary>
		public void DrawCurrentProgress(SKImageInfo info, SKCanvas canvas, DataPoint oldDP, DataPoint currentDP)
		{
			if (currentDP == null || currentDP.YValue == -1)
			{
				return;
			}

			var pColor = ColorCollection.FirstOrDefault(c => c.Status == currentDP.YValue);
			if (pColor == null)
			{
				pColor = new PeriodColor
				{
					Status = currentDP.YValue,
					Color = Color.Black,
				};
			}

			float startAngle = StartAngle;
			float sweepAngle = 0;
			if (oldDP == null)
			{
				sweepAngle = (float)(currentDP.TimeSpan.TotalMilliseconds * 360 / MaximumValue);
			}
			else
			{
				if (oldDP.TimeSpan >= currentDP.TimeSpan)
					return;
				startAngle = startAngle + (float)(oldDP.TimeSpan.TotalMilliseconds * 360 / MaximumValue);
				sweepAngle = (float)(currentDP.TimeSpan.Subtract(oldDP.TimeSpan).TotalMilliseconds * 360 / MaximumValue);
			}


			var ouploadPaint = new SKPaint
			{
				Style = SKPaintStyle.Stroke,
				Color = pColor.Color.ToSKColor(),
				StrokeWidth = StrokeWidth,
				IsAntialias = true
			};

			int width = Math.Min(info.Width, info.Height);
			var rect = new SKRect(StrokeWidth / 2, StrokeWidth / 2, width - StrokeWidth / 2, width - StrokeWidth / 2);

			using (var path = new SKPath())
			{
				path.AddArc(rect, startAngle, sweepAngle);
				canvas.DrawPath(path, ouploadPaint);
			}
		}
	}

	/// <summary>
	/// Pairs a status value, matched against DataPoint.YValue, with its ring colour.
	/// </summary>
	public class PeriodColor
	{
		public double Status { get; set; }

		public Color Color { get; set; }
	}

	/// <summary>
	/// Arc angles in degrees as passed to SKPath.AddArc; the sweep is measured from the start
	/// angle.
	/// </summary>
	public class DrawableDataPoint
	{
		public float StartAngle { get; set; }

		public float SweepAngle { get; set; }
	}
}
