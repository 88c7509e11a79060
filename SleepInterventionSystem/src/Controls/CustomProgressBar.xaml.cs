/*
 * Implements a press-and-hold button whose progress is drawn with SkiaSharp as a line or as arcs
 * on a circle. A press starts a background thread that ticks every 90 ms up to timerspan ticks.
 * Each tick appends to completedPaths and advances startAngle for a circle or x for a line, and
 * the paint handler redraws from those fields. Releasing early resets progress and shows "失败".
 * Holding through all ticks runs Command, and a release at exactly timerspan shows "完成" and
 * resets. The tick thread, main-thread callbacks and painting share i, x, startAngle and the path
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using SleepInterventionSystem.Effects;
using SleepInterventionSystem.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomProgressBar: ContentView
    {
        /// <summary>
        /// Tick limit for a hold. It is set only in OnPaintSurface (24 for Line, 8 for Circle), so
        /// it comes from the latest paint.
        /// </summary>
        int timerspan;
        Thread timeThread;
        List<SKPath> completedPaths;
        Dictionary<long, SKPath> inProgressPaths;
        /// <summary>
        /// Ticks counted in the current hold; checked against timerspan on release and reset only
        /// through SetButtonValue or OnDestroy.
        /// </summary>
        int i;
        /// <summary>
        /// Arc start in degrees. It is copied from StartAngle once and advanced 60 per circle tick.
        /// </summary>
        float startAngle;
        /// <summary>
        /// End x of the filled line in canvas pixels, grown by MaxLength / timerspan per line tick.
        /// </summary>
        float x;
        float MaxLength;
        SKImageInfo sKImageInfo;
        SKSurface surface;
        SKCanvas sKCanvas;
        SKPaint paint;
        SKPaint arcPaint;

        #region DependencyProperty
        /// <summary>
        /// 外部圆形背景色
        /// </summary>
        public static readonly BindableProperty OuterEdgeBackgroundColorProperty = BindableProperty.Create("OuterEdgeBackgroundColor", typeof(Color), typeof(CustomProgressBar), Color.Transparent, BindingMode.TwoWay);
        public Color OuterEdgeBackgroundColor
        {
            get { return (Color)GetValue(OuterEdgeBackgroundColorProperty); }
            set { SetValue(OuterEdgeBackgroundColorProperty, value); }
        }
        /// <summary>
        /// 外部圆形进度背景色
        /// </summary>
        public static readonly BindableProperty OuterEdgeProgressColorProperty = BindableProperty.Create("OuterEdgeProgressColor", typeof(Color), typeof(CustomProgressBar), Color.Transparent, BindingMode.TwoWay);
        public Color OuterEdgeProgressColor
        {
            get { return (Color)GetValue(OuterEdgeProgressColorProperty); }
            set { SetValue(OuterEdgeProgressColorProperty, value); }
        }
        /// <summary>
        /// 按钮的Command
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(CustomProgressBar), null, BindingMode.TwoWay);
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        /// <summary>
        /// 采样点的坐标
        /// </summary>
        public static readonly BindableProperty CenterPointProperty = BindableProperty.Create("CenterPoint", typeof(SKPoint), typeof(CustomProgressBar), new SKPoint(200, 200), BindingMode.TwoWay);
        public SKPoint CenterPoint
        {
            get { return (SKPoint)GetValue(CenterPointProperty); }
            set { SetValue(CenterPointProperty, value); }
        }
        /// <summary>
        /// 圆的大小
        /// </summary>
        public static readonly BindableProperty RadiusCircleProperty = BindableProperty.Create("RadiusCircle", typeof(float), typeof(CustomProgressBar), 100f, BindingMode.TwoWay);
        public float RadiusCircle
        {
            get { return (float)GetValue(RadiusCircleProperty); }
            set { SetValue(RadiusCircleProperty, value); }
        }
        /// <summary>
        /// 形状类型
        /// </summary>
        public static readonly BindableProperty ShapeTypeProperty = BindableProperty.Create("ShapeType", typeof(ShapeEnum), typeof(CustomProgressBar), ShapeEnum.Line, BindingMode.TwoWay, propertyChanged: OnChanged);
        public ShapeEnum ShapeType
        {
            get { return (ShapeEnum)GetValue(ShapeTypeProperty); }
            set { SetValue(ShapeTypeProperty, value); }
        }
        /// <summary>
        /// 开始角度
        /// </summary>
        public static readonly BindableProperty StartAngleProperty = BindableProperty.Create("StartAngle", typeof(float), typeof(CustomProgressBar), 0f, BindingMode.TwoWay, propertyChanged: OnChanged);
        public float StartAngle
        {
            get { return (float)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        /// <summary>
        /// 扫描角度
        /// </summary>
        public static readonly BindableProperty SweepAngleProperty = BindableProperty.Create("SweepAngle", typeof(float), typeof(CustomProgressBar), 60f, BindingMode.TwoWay, propertyChanged: OnChanged);
        public float SweepAngle
        {
            get { return (float)GetValue(SweepAngleProperty); }
            set { SetValue(SweepAngleProperty, value); }
        }
        /// <summary>
        /// 轨迹宽度
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create("StrokeWidth", typeof(float), typeof(CustomProgressBar), 10f, BindingMode.TwoWay, propertyChanged: OnChanged);
        public float StrokeWidth
        {
            get { return (float)GetValue(StrokeWidthProperty); }
            set { SetValue(StrokeWidthProperty, value); }
        }
        /// <summary>
        /// Get or set the style applied to the stroked outlines of geometries and paths.
        /// </summary>
        public static readonly BindableProperty StrokeCapProperty = BindableProperty.Create("StrokeCap", typeof(SKStrokeCap), typeof(CustomProgressBar), SKStrokeCap.Butt, BindingMode.TwoWay, propertyChanged: OnChanged);
        public SKStrokeCap StrokeCap
        {
            get { return (SKStrokeCap)GetValue(StrokeCapProperty); }
            set { SetValue(StrokeCapProperty, value); }
        }
       
        /// <summary>
        /// 展示文本
        /// </summary>
        public static readonly BindableProperty ShowTextProperty = BindableProperty.Create("ShowText", typeof(string), typeof(CustomProgressBar), "开始", BindingMode.TwoWay, propertyChanged: OnChanged);
        public string ShowText
        {
            get { return (string)GetValue(ShowTextProperty); }
            set { SetValue(ShowTextProperty, value); }
        }
        #endregion

        /// <summary>
        /// Does nothing, so changing these bound properties does not repaint by itself; redraws
        /// come only from InvalidateSurface calls.
        /// </summary>
        private static void OnChanged(BindableObject bindable, object oldValue, object newValue)
        {
           
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomProgressBar()
        {
            InitializeComponent();
            // StartAngle is read once here; later changes to the property never reach startAngle.
            this.startAngle = this.StartAngle;
            completedPaths = new List<SKPath>();
            inProgressPaths = new Dictionary<long, SKPath>();
            this.custom_processbar.Opacity = 0;
        }

        /// <summary>
        /// 绘制组件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void OnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            // Each paint clears the surface and rebuilds both paints from the current colour and
            // stroke width properties.
            sKImageInfo = args.Info;
            surface = args.Surface;
            sKCanvas = surface.Canvas;
            MaxLength = sKImageInfo.Width;
            sKCanvas.Clear();
            paint = new SKPaint
            {
                Style = SKPaintStyle.Stroke,
                Color = OuterEdgeBackgroundColor.ToSKColor(),//背景颜色，和进度线一致  
                StrokeWidth = StrokeWidth,
            };
            arcPaint = new SKPaint
            {
                Style = SKPaintStyle.Stroke,
                StrokeWidth = StrokeWidth,
                Color = OuterEdgeProgressColor.ToSKColor(),
            };
            switch (ShapeType)
            {
                case ShapeEnum.Line:
                    timerspan = 24;
                    // With any cap other than Butt, the line branch draws nothing.
                    if (StrokeCap != SKStrokeCap.Butt)
                    {
                        break;
                    }
                    SKPaint linepaint = new SKPaint
                    {
                        Style = SKPaintStyle.Stroke,
                        StrokeWidth = StrokeWidth,
                        Color = OuterEdgeBackgroundColor.ToSKColor(),
                    };
                    // The background track is a horizontal line at y = 70 across the full width.
                    sKCanvas.DrawLine(0, 70, sKImageInfo.Width, 70, linepaint);
                    // Draws the same 0-to-x segment once per completed entry, so it shows after
                    // the first tick.
                    for (int i = 0; i < completedPaths.Count; i++)
                    {
                        // 绘制进度状态
                        sKCanvas.DrawLine(0, 70, x, 70, arcPaint);
                    }
                    break;
                case ShapeEnum.Circle:
                    timerspan = 8;
                    //整圆
                    sKCanvas.DrawCircle(sKImageInfo.Width / 2, sKImageInfo.Height / 2, RadiusCircle, paint);//圆
                    // Arcs use a rect inset 70 px on each side, not RadiusCircle, so they meet the
                    // background circle only when those sizes agree.
                    SKRect rect = new SKRect(70, 70, sKImageInfo.Width - 70, sKImageInfo.Height - 70);
                    foreach (SKPath path in completedPaths)
                    {
                        // Each paint appends another arc from startAngle to the stored path before
                        // drawing it.
                        path.AddArc(rect, startAngle, SweepAngle);
                        // 绘制进度状态
                        sKCanvas.DrawPath(path, arcPaint);
                    }
                    break;
            }
          
        }

        /// <summary>
        /// 触摸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void OnTouchEffectAction(object sender, TouchActionEventArgs args)
        {
            this.custom_processbar.Opacity = 1;
            switch (args.Type)
            {
                case TouchActionType.Pressed:
                    // A repeated press with an already tracked id keeps the existing path.
                    if (!inProgressPaths.ContainsKey(args.Id))
                    {
                        SKPath path = new SKPath();
                        path.MoveTo(ConvertToPixel(args.Location));
                        inProgressPaths.Add(args.Id, path);
                        Device.InvokeOnMainThreadAsync(() =>
                        {
                            this.custom_processbar.InvalidateSurface();
                        });
                    }
                    // Ends any earlier tick thread's wait so only the new loop counts. i is not
                    // reset here, so counting resumes from its current value.
                    timeThread?.Interrupt();
                    timeThread = new Thread(() =>
                     {
                         while (i < timerspan)
                         {
                             if (inProgressPaths.ContainsKey(args.Id))
                             {
                                 Device.InvokeOnMainThreadAsync(() =>
                                 {
                                     if (inProgressPaths.TryGetValue(args.Id, out SKPath donePath))
                                     {
                                         // The same SKPath is added on every tick, so
                                         // completedPaths holds one reference per tick.
                                         completedPaths.Add(donePath);
                                     }
                                     // 让其重新绘图，调用方法OnPaintSurface

                                     this.custom_processbar.InvalidateSurface();

                                 });
                                 i++;
                                 if (ShapeType == ShapeEnum.Circle)
                                 {
                                     // startAngle grows by 60 before the call. The label shows
                                     // startAngle / 360 as a whole percentage, e.g. the third tick
                                     // gives 180 / 360 = 0.5, formatted as 50 percent for the
                                     // current culture. The call also writes i and the new angle
                                     // into i and x on the main thread.
                                     SetButtonValue("黑体", i, startAngle += 60, string.Format("{0}", (startAngle * 1.0 / 360).ToString("P0")));

                                 }
                                 else
                                 {
                                     // With a 480 px canvas and timerspan 24, x grows by 20 px per
                                     // tick and reaches full width after 24 ticks.
                                     x += MaxLength / timerspan;
                                 }
                             }
                             // A release interrupts the wait (.NET has no Thread.Abort), which ends the
                             // thread without running the command.
                             try { Thread.Sleep(90); } catch (ThreadInterruptedException) { return; }
                         }
                         // Reached only when i hits timerspan without an interrupt; Command runs
                         // on this background thread.
                         Command?.Execute(null);
                     });
                    timeThread.Start();
                    break;
                case TouchActionType.Released:
                    // An early release resets paths, label and ticks and hides the canvas.
                    if (i < timerspan)
                    {
                        inProgressPaths.Clear();
                        completedPaths.Clear();
                        this.custom_processbar.InvalidateSurface();
                        SetButtonValue("黑体", 0, 0, "失败");
                        this.custom_processbar.Opacity = 0;
                    }
                    else if (i == timerspan)
                    {
                        // After exactly timerspan ticks the completion text is shown, and
                        // SetButtonValue clears paths and counters.
                        SetButtonValue("黑体", 0, 0, "完成");
                    }
                    // Breaks the tick thread's sleep so it returns without running Command.
                    timeThread.Interrupt();
                    break;
            }
        }

        /// <summary>
        /// 像素转换
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        SKPoint ConvertToPixel(Point pt)
        {
            // Scales view units to canvas pixels, e.g. a 300-unit-wide view over a 600 px canvas
            // doubles X.
            return new SKPoint((float)(this.custom_processbar.CanvasSize.Width * pt.X / this.custom_processbar.Width),
                               (float)(this.custom_processbar.CanvasSize.Height * pt.Y / this.custom_processbar.Height));
        }

        /// <summary>
        /// 设置button值
        /// </summary>
        /// <param name="fontFamily"></param>
        /// <param name="t"></param>
        /// <param name="angle"></param>
        /// <param name="value"></param>
        private void SetButtonValue(string fontFamily, int t, float angle, string value)
        {
            // The completion text forces a full reset: angle and tick count become 0, paths are
            // cleared and the canvas is hidden.
            if (value.Equals("完成"))
            {
                angle = 0;
                completedPaths.Clear();
                inProgressPaths.Clear();
                t = 0;
                this.custom_processbar.Opacity = 0;
            }
            // Updates are queued to the main thread, so i, x and startAngle change when this
            // callback runs, not when SetButtonValue returns.
            Device.BeginInvokeOnMainThread(() =>
            {
                this.btnOk.FontFamily = fontFamily;
                startAngle = angle;
                // x also receives the angle, so passing 0 resets line progress too.
                x = angle;
                i = t;
                this.btnOk.Text = value;
                ShowText = value;
            });
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void OnDestroy()
        {
            // Clears state directly, then repeats the reset through SetButtonValue and repaints,
            // so the next hold starts from zero.
            startAngle = 0;
            completedPaths.Clear();
            inProgressPaths.Clear();
            x = 0;
            i = 0;
            ShowText = "开始提神";
            Device.InvokeOnMainThreadAsync(() =>
            {
                this.custom_processbar.InvalidateSurface();
            });
            SetButtonValue("黑体", 0, 0, "开始提神");
        }
    }
}
