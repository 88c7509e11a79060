/*
 * Relays route volume changes from a MediaRouter as the VolumeChanged event, carrying the route's
 * volume and playback stream.
 */
using Android.App;
using Android.Media;
using Android.Views;
using Android.Widget;

using System;

using Configuration = Android.Content.Res.Configuration;

namespace SelreLix.Droid.Controls
{
    class CustomMediaRouterCallback : MediaRouter.SimpleCallback
    {
        internal event EventHandler<VolumeChangedEventArgs> VolumeChanged;

        #region 공개 메서드
        public override void OnRouteVolumeChanged(MediaRouter router, MediaRouter.RouteInfo info)
        {
            // The router, not this callback, is passed as the sender.
            VolumeChanged?.Invoke(router, new VolumeChangedEventArgs()
            {
                Volume = info.Volume,
                PlaybackStream = info.PlaybackStream
            });
        }
        #endregion
    }
}
