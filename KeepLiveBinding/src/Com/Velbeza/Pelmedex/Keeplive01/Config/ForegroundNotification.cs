// Missing part of this binding (the keep-alive SDK's com/velbeza/pelmedex/keeplive01/config/ForegroundNotification,
// not the SDK itself), written from its caller KeepLiveService_Droid: the notification's texts and click listener.
using System;
using Android.Runtime;

namespace Com.Velbeza.Pelmedex.Keeplive01.Config {

	[Register ("com/velbeza/pelmedex/keeplive01/config/ForegroundNotification", DoNotGenerateAcw=true)]
	public class ForegroundNotification : global::Java.Lang.Object {

		public ForegroundNotification (string title, string description, int iconRes, global::Com.Velbeza.Pelmedex.Keeplive01.Config.IForegroundNotificationClickListener foregroundNotificationClickListener)
		{
			Title = title;
			Description = description;
			ForegroundNotificationClickListener = foregroundNotificationClickListener;
		}

		public string Title { get; set; }

		public string Description { get; set; }

		public global::Com.Velbeza.Pelmedex.Keeplive01.Config.IForegroundNotificationClickListener ForegroundNotificationClickListener { get; set; }
	}
}
