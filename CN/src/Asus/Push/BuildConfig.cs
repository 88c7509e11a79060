/*
 * Exposes the Java build-configuration class of the push package to managed code. Its string and
 * integer values are C# constants, which callers copy in at compile time. Debug is instead read
 * from the Java static field on every access. The class can be constructed but holds no state of
 * its own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CN.Asus.Push {
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.asus.push']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("cn/asus/push/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/asus/push/BuildConfig", typeof (BuildConfig));

		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "cn.asus.push";

		[Register ("BUILD_TYPE")]
		public const string BuildType = "debug";

		[Register ("FLAVOR")]
		public const string Flavor = "";

		[Register ("VERSION_CODE")]
		public const int VersionCode = 1;

		[Register ("VERSION_NAME")]
		public const string VersionName = "1.0";

		[Register ("DEBUG")]
		public static bool Debug {
			// ".Z" is the JNI code for boolean; the value comes from the loaded Java class, not
			// from the constants above.
			get { return _members.StaticFields.GetBooleanValue ("DEBUG.Z"); }
		}

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the runtime is wrapping an existing Java instance.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
