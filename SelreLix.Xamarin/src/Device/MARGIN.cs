using Xamarin.Forms;

namespace SelreLix.Xamarin.Device
{
    /// <summary>
    /// Design pixels to a Thickness, the values joined by '-' as in Xamarin's own Thickness text:
    /// "40" all sides, "60-0" horizontal-vertical, "0-10-0-0" left-top-right-bottom; each times Scale.
    /// </summary>
    public class MARGIN
    {
        /// <summary>
        /// Layout units per design pixel; 1 until the screen service sets it.
        /// </summary>
        public double Scale { get; set; } = 1;

        public Thickness this[string value]
        {
            get
            {
                var parts = (value ?? string.Empty).Split('-');
                var v = new double[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                {
                    v[i] = PIXEL.Parse(parts[i]) * Scale;
                }
                switch (v.Length)
                {
                    case 2:
                        return new Thickness(v[0], v[1]);
                    case 4:
                        return new Thickness(v[0], v[1], v[2], v[3]);
                    case 3:
                        // 좌-상하-우
                        return new Thickness(v[0], v[1], v[2], v[1]);
                    default:
                        return new Thickness(v[0]);
                }
            }
        }
    }
}
