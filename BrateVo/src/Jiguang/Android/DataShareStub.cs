// Missing part of this binding (the JPush SDK's AIDL stub cn/jiguang/android/IDataShare$Stub, not the SDK
// itself), written from its one caller, DataShare: the abstract binder that DataShare overrides.
using System;
using Android.Runtime;
using Java.Interop;

namespace CN.Jiguang.Android {

	/// <summary>
	/// DoNotGenerateAcw stops the build from generating a Java wrapper, so this type binds the
	/// existing nested Java class named here, and that name must match the one given to _members.
	/// </summary>
	[global::Android.Runtime.Register ("cn/jiguang/android/IDataShare$Stub", DoNotGenerateAcw=true)]
	public abstract class DataShareStub : global::Android.OS.Binder, global::CN.Jiguang.Android.IDataShare {

		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/jiguang/android/IDataShare$Stub", typeof (DataShareStub));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members read from _members, so they always describe the same Java class
		/// as the Register attribute.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected DataShareStub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The stub derives from Binder, so it is its own IBinder and simply returns itself.
		/// </summary>
		public virtual global::Android.OS.IBinder AsBinder () { return this; }

		/// <summary>
		/// Derived classes must implement these four abstract methods; the stub supplies no
		/// behaviour for them.
		/// </summary>
		public abstract string Bind (global::CN.Jiguang.Android.IDataShare p0, string p1);

		public abstract global::Android.OS.Bundle Execute (string p0, string p1, global::Android.OS.Bundle p2);

		public abstract global::Android.OS.IBinder GetBinderByType (string p0, string p1);

		public abstract void OnAction (string p0, string p1, global::Android.OS.Bundle p2);
	}
}
