// Missing part of this binding (the Heytap push SDK's com/heytap/msp/push/mode/MessageStat, not the SDK
// itself): only the type HeytapPushManager names; no member of it is called in the repository.
using System;
using Android.Runtime;

namespace Com.Heytap.Msp.Push.Mode {

	[Register ("com/heytap/msp/push/mode/MessageStat", DoNotGenerateAcw=true)]
	public class MessageStat : global::Java.Lang.Object {

		protected MessageStat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public MessageStat () {}
	}
}
