using Android.Media;

using System;

namespace SelreLix.Droid.Controls
{
    /// <summary>
    /// A route's new volume and its playback stream, as CustomMediaRouterCallback reports them.
    /// </summary>
    public class VolumeChangedEventArgs : EventArgs
    {
        public int Volume { get; set; }

        public Stream PlaybackStream { get; set; }
    }
}
