/*
 * Wraps the sealed Java class registered at com/galvorio/hianalytics/ab/bc/cd/ab/ab. Managed code
 * gets an instance from the static GetInstance, because the only constructor is internal.
 * GetResolver and SetResolver pass a string, plus a TagResolver for SetResolver, to the Java 'ab'
 * overloads. GetKeys returns the Java set from 'bc' as a collection of strings, and GetEventBridge
 * returns the EventBridge from 'cd'. Every instance call goes through the abstract-invoke path, so
 * it dispatches on the Java object's runtime class.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Events
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.ab']/class[@name='ab']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/ab/ab", DoNotGenerateAcw=true)]
	public sealed class ConfigStore : global::Java.Lang.Object {
		/// <summary>
		/// Peer members for the Java class; every call below goes through them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/ab/ab", typeof (ConfigStore));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Internal, so outside code gets instances only from GetInstance or from the runtime
		/// wrapping a Java handle.
		/// </summary>
		internal ConfigStore (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.ab']/class[@name='ab']/method[@name='ab' and count(parameter)=0]"
		[global::Android.Runtime.Register ("ab", "()Lcom/galvorio/hianalytics/ab/bc/cd/ab/ab;", "")]
		public static unsafe global::Com.Galvorio.Hianalytics.Events.ConfigStore GetInstance ()
		{
			const string __id = "ab.()Lcom/galvorio/hianalytics/ab/bc/cd/ab/ab;";
			try {
				// A static Java call with no arguments. Ownership of the returned local reference
				// passes to the new wrapper.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.ConfigStore> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.ab']/class[@name='ab']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("ab", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/bc/cd/ab/ef;", "")]
		public unsafe global::Com.Galvorio.Hianalytics.Events.TagResolver? GetResolver (string? p0)
		{
			const string __id = "ab.(Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/bc/cd/ab/ef;";
			// The string becomes a local reference that is freed in finally, even when the Java
			// call throws; a null p0 is sent as a null handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// A null Java result gives null; otherwise the wrapper takes ownership of the
				// local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.TagResolver> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.ab']/class[@name='ab']/method[@name='ab' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.galvorio.hianalytics.ab.bc.cd.ab.ef']]"
		[global::Android.Runtime.Register ("ab", "(Ljava/lang/String;Lcom/galvorio/hianalytics/ab/bc/cd/ab/ef;)V", "")]
		public unsafe void SetResolver (string? p0, global::Com.Galvorio.Hianalytics.Events.TagResolver? p1)
		{
			const string __id = "ab.(Ljava/lang/String;Lcom/galvorio/hianalytics/ab/bc/cd/ab/ef;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null resolver is sent as a null handle. Otherwise its existing handle is
				// borrowed, and p1 is kept alive in finally until the call ends.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.ab']/class[@name='ab']/method[@name='bc' and count(parameter)=0]"
		[global::Android.Runtime.Register ("bc", "()Ljava/util/Set;", "")]
		public unsafe global::System.Collections.Generic.ICollection<string> GetKeys ()
		{
			const string __id = "bc.()Ljava/util/Set;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The returned Java Set is wrapped as an ICollection of strings, which takes
				// ownership of the local reference.
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.ab']/class[@name='ab']/method[@name='cd' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cd", "()Lcom/galvorio/hianalytics/ab/bc/cd/ab/de;", "")]
		public unsafe global::Com.Galvorio.Hianalytics.Events.EventBridge? GetEventBridge ()
		{
			const string __id = "cd.()Lcom/galvorio/hianalytics/ab/bc/cd/ab/de;";
			try {
				// Ownership of the result passes to the EventBridge wrapper; the method returns
				// null when Java returns null.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventBridge> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
