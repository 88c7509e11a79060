using System;
using Android.Runtime;
using Java.Interop;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using Com.Velbeza.Pelmedex.Keeplive01;
using Com.Velbeza.Pelmedex.Keeplive01.Config;
using Com.Velbeza.Pelmedex.Keeplive01.Service;
using KeepLiveBinding.Services;
using SelreLix.Core.Services;

namespace KeepLiveBinding.Services
{
    public class KeepLiveService_Droid : SelreLix.Core.Services.IKeepLiveService
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public int Icon { get; set; }
        public Android.App.Application Application { get; set; }
        public global::Com.Velbeza.Pelmedex.Keeplive01.Config.IKeepLiveService InnerKeepLiveService { get; set; }
        public bool IsGalvoRioWithAndroidLevel22 { get; set; }

        public void Start()
        {
            // Application must be set before Start. Title, Content and Icon are read only at this
            // call, so later changes do not reach the notification.
            KeepLive.StartWork(Application, KeepLive.RunMode.Rogue, new ForegroundNotification(Title, Content, Icon, new ForegroundNotificationClickListener()), InnerKeepLiveService, IsGalvoRioWithAndroidLevel22);
            // Runs after StartWork, so silent audio is enabled only once work has been started.
            KeepLive.UseSilenceMusice(true);
        }

        public void Stop()
        {
            // Uses the same Application that Start passed in.
            KeepLive.StopWork(Application);

        }
    }
}

namespace KeepLiveBinding.Services
{
	public class ForegroundNotificationClickListener : global::Java.Lang.Object, global::Com.Velbeza.Pelmedex.Keeplive01.Config.IForegroundNotificationClickListener {

		/// <summary>
		/// Clicks on the notification are accepted and ignored.
		/// </summary>
		public void ForegroundNotificationClick (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
		}

	}

	public class KeepLiveService : global::Java.Lang.Object, global::Com.Velbeza.Pelmedex.Keeplive01.Config.IKeepLiveService {

		/// <summary>
		/// The onStop and onWorking callbacks do nothing here.
		/// </summary>
		public void OnStop ()
		{
		}

		public void OnWorking ()
		{
		}
	}
}
