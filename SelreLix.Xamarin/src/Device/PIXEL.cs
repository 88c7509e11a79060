using System.Globalization;

namespace SelreLix.Xamarin.Device
{
    /// <summary>
    /// Design pixels to layout units: PX["150"] is 150 times Scale. XAML reaches it as
    /// {Binding Source={StaticResource ss}, Path=PX[150]}.
    /// </summary>
    public class PIXEL
    {
        /// <summary>
        /// Layout units per design pixel; 1 until the screen service sets it.
        /// </summary>
        public double Scale { get; set; } = 1;

        public double this[string value]
        {
            get
            {
                return Parse(value) * Scale;
            }
        }

        internal static double Parse(string value)
        {
            double.TryParse(value?.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var result);
            return result;
        }
    }
}
