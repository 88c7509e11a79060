namespace SelreLix.Xamarin.Device
{
    /// <summary>
    /// Font sizes that follow the screen height: FONT["15"] is 15 on a screen 640 units high and
    /// grows or shrinks in proportion on others.
    /// </summary>
    public class FONT
    {
        /// <summary>
        /// 기준 화면 높이
        /// </summary>
        public const double BaseScreenHeight = 640;

        /// <summary>
        /// Screen height in layout units; 0 (unknown) leaves the sizes as written.
        /// </summary>
        public double ScreenHeight { get; set; }

        public double this[string value]
        {
            get
            {
                var size = PIXEL.Parse(value);
                if (ScreenHeight <= 0)
                {
                    return size;
                }
                return size * ScreenHeight / BaseScreenHeight;
            }
        }
    }
}
