// Missing part of this binding (the keep-alive SDK's com/velbeza/pelmedex/keeplive01/KeepLive, not the SDK
// itself), written from its caller KeepLiveService_Droid: plain; it shows the foreground notification as one
// line and tells the app's keep-live service it is working or stopped.
using System;
using Android.Runtime;

namespace Com.Velbeza.Pelmedex.Keeplive01 {

	[Register ("com/velbeza/pelmedex/keeplive01/KeepLive", DoNotGenerateAcw=true)]
	public sealed class KeepLive : global::Java.Lang.Object {

		[Register ("com/velbeza/pelmedex/keeplive01/KeepLive$RunMode", DoNotGenerateAcw=true)]
		public sealed class RunMode : global::Java.Lang.Enum {

			RunMode (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { Name = name; }

			public string Name { get; }

			public static RunMode Energy { get; } = new RunMode ("ENERGY");

			public static RunMode Rogue { get; } = new RunMode ("ROGUE");

			public override string ToString () { return Name; }
		}

		static global::Com.Velbeza.Pelmedex.Keeplive01.Config.IKeepLiveService keepLiveService;

		public static void StartWork (global::Android.App.Application application, RunMode runMode, global::Com.Velbeza.Pelmedex.Keeplive01.Config.ForegroundNotification foregroundNotification, global::Com.Velbeza.Pelmedex.Keeplive01.Config.IKeepLiveService keepLiveService, bool isGalvoRioWithAndroidLevel22)
		{
			KeepLive.keepLiveService = keepLiveService;
			if (foregroundNotification != null)
				global::Android.Runtime.StandInSystem.Show ("notification", foregroundNotification.Title + " " + foregroundNotification.Description);
			keepLiveService?.OnWorking ();
		}

		public static void StopWork (global::Android.App.Application application)
		{
			keepLiveService?.OnStop ();
		}

		public static void UseSilenceMusice (bool useSilenceMusice)
		{
		}
	}
}
