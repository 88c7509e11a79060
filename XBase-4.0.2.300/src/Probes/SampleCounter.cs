/*
 * Binds a Java class with two constructors and three virtual instance methods: one returns an int,
 * one takes a byte array and a count, and one returns a byte array. Managed calls go to Java
 * through the InvokeVirtual methods. Java calls into managed overrides go through the n_ statics,
 * whose delegates the Get…Handler methods named in the Register attributes build lazily and cache
 * in the cb_ fields. Byte arrays cross the boundary as copies, so each direction copies data back
 * after the call to keep both sides in step.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Probes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='ab']"
	[Register ("com/galvorio/hianalytics/ab/bc/kl/ab", DoNotGenerateAcw=true)]
	public class SampleCounter : global::Java.Lang.Object {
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
		/// Constructors and instance methods resolve against this Java class path.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/kl/ab", typeof (SampleCounter));

		protected SampleCounter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached on the first GetGetValueHandler call; the cb_ fields below follow the same
		/// pattern.
		/// </summary>
		static Delegate cb_value;
#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this by the name given in GetValue's Register attribute when it binds
		/// the Java method to n_GetValue.
		/// </summary>
		static Delegate GetGetValueHandler ()
		{
			if (cb_value == null)
				cb_value = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetValue);
			return cb_value;
		}
#pragma warning restore 0169

		static Delegate cb_update_arrayBI;
#pragma warning disable 0169
		static Delegate GetUpdate_arrayBIHandler ()
		{
			if (cb_update_arrayBI == null)
				cb_update_arrayBI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_Update_arrayBI);
			return cb_update_arrayBI;
		}
#pragma warning restore 0169

		static Delegate cb_payload;
#pragma warning disable 0169
		static Delegate GetGetPayloadHandler ()
		{
			if (cb_payload == null)
				cb_payload = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPayload);
			return cb_payload;
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='ab']/constructor[@name='ab' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SampleCounter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already present means a Java object is bound, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// The no-argument constructor needs no argument array.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is bound before the Java constructor runs, so callbacks made during
			// construction can find this wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='ab']/constructor[@name='ab' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe SampleCounter (int value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The int is passed to the (I)V Java constructor unchanged.
			__args [0] = new JniArgumentValue (value);
			var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}

		static int n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the reference to the Java object with the calling Java frame.
			global::Com.Galvorio.Hianalytics.Probes.SampleCounter __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Probes.SampleCounter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetValue ();
		}

		static void n_Update_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_data, int count)
		{
			global::Com.Galvorio.Hianalytics.Probes.SampleCounter __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Probes.SampleCounter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray with DoNotTransfer copies the Java bytes into a new managed array and
			// leaves the Java array owned by the caller.
			byte[] data = (byte[]) JNIEnv.GetArray (native_data, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.Update (data, count);
			// Writes any changes the override made back into the Java array so the Java caller
			// sees them; this is skipped when Java passed null.
			if (data != null)
				JNIEnv.CopyArray (data, native_data);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='ab']/method[@name='ab' and count(parameter)=0]"
		[Register ("ab", "()I", "GetGetValueHandler")]
		public virtual unsafe int GetValue ()
		{
			// Returns the Java int directly; there is no reference to release.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("ab.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='ab']/method[@name='ab' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("ab", "([BI)V", "GetUpdate_arrayBIHandler")]
		public virtual unsafe void Update (byte[] data, int count)
		{
			// NewArray copies the managed bytes into a new Java array; for example, a 4-byte array
			// becomes a Java byte[4] holding the same values.
			IntPtr native_data = JNIEnv.NewArray (data);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_data);
			__args [1] = new JniArgumentValue (count);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.([BI)V", this, __args);
			if (data != null) {
				// Java may change the array it received, so its contents are copied back into the
				// caller's managed array before the Java copy is released.
				JNIEnv.CopyArray (native_data, data);
				JNIEnv.DeleteLocalRef (native_data);
			}
			// Keeps the managed array alive until copying is done.
			global::System.GC.KeepAlive (data);
		}

		static IntPtr n_GetPayload (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Probes.SampleCounter __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Probes.SampleCounter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's result is copied into a new Java array that is returned to the
			// caller.
			return JNIEnv.NewArray (__this.GetPayload ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='ab']/method[@name='bc' and count(parameter)=0]"
		[Register ("bc", "()[B", "GetGetPayloadHandler")]
		public virtual unsafe byte[] GetPayload ()
		{
			// GetArray copies the result into a new managed byte[]; changing that array does not
			// change the Java one.
			return (byte[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod ("bc.()[B", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

	}
}
