/*
 * Wraps the Java object behind the callback interface's default Java class, so managed code can
 * call asBinder and call, and a managed subclass can override them. Calls from .NET reach the Java
 * methods through the shared _members table. Calls from Java into a subclass enter through the
 * static n_ methods. The Get…Handler methods create those delegates once and cache them in the cb_
 * fields.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace CN.Asus.Push {
	[Register ("cn/asus/push/IAIDLCallback$Default", DoNotGenerateAcw=true)]
	public class AIDLCallbackDefault : Java.Lang.Object, IAIDLCallback, IInterface {
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/asus/push/IAIDLCallback$Default", typeof (AIDLCallbackDefault));

		static Delegate cb_asBinder;
		static Delegate cb_call_Lcn_asus_push_DataBuffer_;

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

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; transfer decides whether this
		/// wrapper takes over the given reference.
		/// </summary>
		protected AIDLCallbackDefault (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcn/asus/push/a;)V", "")]
        public unsafe AIDLCallbackDefault (global::CN.Asus.Push.DataBufferCreator __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The constructor signature matches the registered Java constructor. It is
			// computed before the handle check, so it is built even when that check returns early.
			string __id = "(Lcn/asus/push/a;)V";

			// A nonzero handle means the Java object already exists and this wrapper is being
			// attached to it, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (__self == null ? IntPtr.Zero : __self.Handle);
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// TransferLocalRef hands the local reference from StartCreateInstance to this
				// wrapper, which keeps its own reference in place of the local one.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps __self reachable until the Java constructor has returned, so its handle
				// stays valid while Java reads it.
				GC.KeepAlive (__self);
			}
		}

		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_AsBinder));
			return cb_asBinder;
		}

		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<AIDLCallbackDefault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference for the returned binder, which becomes
			// the JNI return value.
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}

		[Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
		public virtual unsafe global::Android.OS.IBinder AsBinder ()
		{
			// For a managed subclass, the virtual invoke calls this class's Java implementation
			// directly instead of dispatching again, which would loop back into the managed
			// override.
			var __ret = _members.InstanceMethods.InvokeVirtualObjectMethod ("asBinder.()Landroid/os/IBinder;", this, null);
			return Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetCall_Lcn_asus_push_DataBuffer_Handler ()
		{
			if (cb_call_Lcn_asus_push_DataBuffer_ == null)
				cb_call_Lcn_asus_push_DataBuffer_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_Call_Lcn_asus_push_DataBuffer_));
			return cb_call_Lcn_asus_push_DataBuffer_;
		}

		static void n_Call_Lcn_asus_push_DataBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<AIDLCallbackDefault> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the caller's reference alone, since Java still owns it after
			// the callback returns.
			var buffer = Java.Lang.Object.GetObject<DataBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Call (buffer);
		}

		[Register ("call", "(Lcn/asus/push/DataBuffer;)V", "GetCall_Lcn_asus_push_DataBuffer_Handler")]
		public virtual unsafe void Call (global::CN.Asus.Push.DataBuffer p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("call.(Lcn/asus/push/DataBuffer;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}
	}
}
