using System;
using Android.App;
using Android.Runtime;
using Java.Interop;


namespace Com.Velbeza.Pelmedex.Keeplive01.Activity {

	// Metadata.xml XPath path reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.activity']/class[@name='OnePixelActivity']"
	[global::Android.Runtime.Register ("com/velbeza/pelmedex/keeplive01/activity/OnePixelActivity", DoNotGenerateAcw=true)]
	public sealed class OnePixelActivity : global::Android.App.Activity {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance.
		/// </summary>
		internal OnePixelActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Every JNI lookup in this class goes through this single peer-member table bound to the
		/// Java class name.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/velbeza/pelmedex/keeplive01/activity/OnePixelActivity", typeof (OnePixelActivity));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.activity']/class[@name='OnePixelActivity']/constructor[@name='OnePixelActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe OnePixelActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass constructor may already have created the Java peer, so a second Java
			// instance is not made.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance creates the Java object for the runtime type, and SetHandle
			// takes ownership of its local reference. FinishCreateInstance then runs the "()V"
			// constructor, so it must follow.
			SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
