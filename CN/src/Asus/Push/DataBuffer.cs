/*
 * Wraps a Java parcelable that carries a command string and a Bundle, so managed code can build
 * one, read and replace its two fields, and pass it through Android's Parcel mechanism. Both
 * fields are read and written straight on the Java object through _members, so every access
 * crosses JNI and nothing is cached on the managed side. One constructor restores an instance from
 * a Parcel; the other fills both fields directly. describeContents and writeToParcel work both
 * ways: managed callers reach Java, and Java calls into a subclass arrive through the cached n_
 * delegates.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace CN.Asus.Push 
{
	[Register ("cn/asus/push/DataBuffer", DoNotGenerateAcw=true)]
	public class DataBuffer : Java.Lang.Object, IParcelable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/asus/push/DataBuffer", typeof (DataBuffer));

		static Delegate cb_describeContents;
		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;

		[Register ("CREATOR")]
        public static IParcelableCreator Creator {
            get {
                // Reads the Java static CREATOR on each access; TransferLocalRef makes the
                // returned wrapper own the local reference.
                var __ret = _members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;");
                return Java.Lang.Object.GetObject<IParcelableCreator>(__ret.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

		[Register ("bundle")]
		public Android.OS.Bundle Bundle {
			get {
				var __ret = _members.InstanceFields.GetObjectValue ("bundle.Landroid/os/Bundle;", this);
				return Java.Lang.Object.GetObject<Android.OS.Bundle> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The value gets its own local reference, marked Invalid so SetValue does not
				// claim it; the finally block deletes it once the field is set.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("bundle.Landroid/os/Bundle;", this, new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("cmd")]
		public string Cmd {
			get {
				var __ret = _members.InstanceFields.GetObjectValue ("cmd.Ljava/lang/String;", this);
				// GetString copies the Java string into a managed one and releases the local
				// reference it was given.
				return JNIEnv.GetString (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The new Java string's local reference only needs to live until SetValue has
				// stored it in the field.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("cmd.Ljava/lang/String;", this, new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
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

		protected DataBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/os/Parcel;)V", "")]
		public unsafe DataBuffer (Android.OS.Parcel p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// The Parcel handle is passed to the Java constructor, which restores the instance
				// from it.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Parcel;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Parcel;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[Register (".ctor", "(Ljava/lang/String;Landroid/os/Bundle;)V", "")]
		public unsafe DataBuffer (string p0, Android.OS.Bundle p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Made before the try block so the finally block deletes it even if creating the
			// instance throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Landroid/os/Bundle;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Landroid/os/Bundle;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the Bundle wrapper alive until the Java constructor has read its handle.
				GC.KeepAlive (p1);
			}
		}

		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_DescribeContents));
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<DataBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}

		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
            // Returns whatever the Java implementation reports; no managed logic sits in between.
            return _members.InstanceMethods.InvokeVirtualInt32Method ("describeContents.()I", this, null);
		}

		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, int> (n_WriteToParcel_Landroid_os_Parcel_I));
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			var __this = Java.Lang.Object.GetObject<DataBuffer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var parcel = Java.Lang.Object.GetObject<Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The int flags from Java are cast to the managed enum without checking, so unknown
			// bits pass through unchanged.
			var flags = (Android.OS.ParcelableWriteFlags) native_p1;
			__this.WriteToParcel (parcel, flags);
		}

		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (Android.OS.Parcel p0, [Android.Runtime.GeneratedEnum] Android.OS.ParcelableWriteFlags p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				// The enum goes back to Java as its plain int value.
				__args [1] = new JniArgumentValue ((int) p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
        }
	}
}
