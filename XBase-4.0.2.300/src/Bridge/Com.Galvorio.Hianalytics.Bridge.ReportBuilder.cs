/*
 * Wraps the Java class registered at com/galvorio/hianalytics/ab/bc/cd/bc/ef so managed code can
 * construct it, pass objects to it, and read JSONObjects from it. Each public method packs its
 * arguments into a stack-allocated JniArgumentValue array and calls the Java method through the
 * shared _members. The four 'ab' overloads and 'cd' are dispatched virtually and have
 * Get...Handler/n_... pairs, which form the reverse path: a Java call reaches the managed
 * override. zzgetCd2, which implements IReportSource, has no such pair and is always called as a
 * Java abstract method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Bridge
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='ef']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/bc/ef", DoNotGenerateAcw=true)]
	public class ReportBuilder : global::Java.Lang.Object, global::Com.Galvorio.Hianalytics.Bridge.IReportSource {
		/// <summary>
		/// Cached native-callback delegates, one per overridable Java method. Each is created on
		/// first request by its Get...Handler and reused afterwards.
		/// </summary>
		static Delegate? cb_ab_Lcom_galvorio_hianalytics_ab_bc_cd_bc_bc_;
		static Delegate? cb_ab_Lcom_galvorio_hianalytics_ab_ef_ab_;
		static Delegate? cb_ab_Ljava_lang_String_;
		static Delegate? cb_ab_Ljava_util_List_;
		static Delegate? cb_cd;

		private static Delegate GetAb_Lcom_galvorio_hianalytics_ab_bc_cd_bc_bc_Handler ()
		{
			if (cb_ab_Lcom_galvorio_hianalytics_ab_bc_cd_bc_bc_ == null)
				cb_ab_Lcom_galvorio_hianalytics_ab_bc_cd_bc_bc_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ab_Lcom_galvorio_hianalytics_ab_bc_cd_bc_bc_);
			return cb_ab_Lcom_galvorio_hianalytics_ab_bc_cd_bc_bc_;
		}

		static void n_Ab_Lcom_galvorio_hianalytics_ab_bc_cd_bc_bc_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The receiver and the argument are both borrowed handles, so DoNotTransfer leaves
			// their lifetime with Java. A null argument handle reaches SetHandler as null.
			global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase p0 = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetHandler (p0);
		}

		private static Delegate GetAb_Lcom_galvorio_hianalytics_ab_ef_ab_Handler ()
		{
			if (cb_ab_Lcom_galvorio_hianalytics_ab_ef_ab_ == null)
				cb_ab_Lcom_galvorio_hianalytics_ab_ef_ab_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ab_Lcom_galvorio_hianalytics_ab_ef_ab_);
			return cb_ab_Lcom_galvorio_hianalytics_ab_ef_ab_;
		}

		static void n_Ab_Lcom_galvorio_hianalytics_ab_ef_ab_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Galvorio.Hianalytics.AB.EF.EntryMap p0 = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.AB.EF.EntryMap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEntries (p0);
		}

		private static Delegate GetAb_Ljava_lang_String_Handler ()
		{
			if (cb_ab_Ljava_lang_String_ == null)
				cb_ab_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ab_Ljava_lang_String_);
			return cb_ab_Ljava_lang_String_;
		}

		static void n_Ab_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is read into a managed string; a null handle gives null.
			string? p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordEvent (p0);
		}

		private static Delegate GetAb_Ljava_util_List_Handler ()
		{
			if (cb_ab_Ljava_util_List_ == null)
				cb_ab_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ab_Ljava_util_List_);
			return cb_ab_Ljava_util_List_;
		}

		static void n_Ab_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java list handle is borrowed and wrapped as an IList of EventBridge before
			// SetEvents is called.
			global::System.Collections.Generic.IList<global::Com.Galvorio.Hianalytics.Events.EventBridge>? p0 = global::Android.Runtime.JavaList<global::Com.Galvorio.Hianalytics.Events.EventBridge>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEvents (p0);
		}

		static Delegate GetCdHandler ()
		{
			if (cb_cd == null)
				cb_cd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Cd);
			return cb_cd;
		}

		static IntPtr n_Cd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's JSONObject goes back to Java as a new local reference; null becomes a
			// null handle.
			return JNIEnv.ToLocalJniHandle (__this.GetPayload ());
		}

		/// <summary>
		/// Bound to this Java class itself; class_ref and ThresholdClass both read its class
		/// handle.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/bc/ef", typeof (ReportBuilder));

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
		/// Used to wrap an existing Java instance; transfer says whether this wrapper takes over
		/// the reference.
		/// </summary>
		protected ReportBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

#pragma warning disable CA1822  // Mark members as static
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe ReportBuilder (string? p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;)V";
			// If Handle is already set, the Java peer exists, so construction stops here and no
			// second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// NewString makes a local reference; a null p0 gives a null handle. The finally block
			// deletes it whether or not construction throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Construction happens in two steps around SetHandle. StartCreateInstance receives
				// this.GetType(), so a managed subclass is taken into account, and returns a local
				// reference that SetHandle adopts (TransferLocalRef). FinishCreateInstance then
				// completes the work with the same argument array.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='ef']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='com.galvorio.hianalytics.ab.bc.cd.bc.bc']]"
		[global::Android.Runtime.Register ("ab", "(Lcom/galvorio/hianalytics/ab/bc/cd/bc/bc;)V", "GetAb_Lcom_galvorio_hianalytics_ab_bc_cd_bc_bc_Handler")]
		public virtual unsafe void SetHandler (global::Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase p0)
		{
			const string __id = "ab.(Lcom/galvorio/hianalytics/ab/bc/cd/bc/bc;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null p0 is sent as a null handle; otherwise the wrapper's existing handle is
			// borrowed, so nothing needs freeing here.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps p0 reachable until the Java call has returned, so its wrapper cannot be
			// collected while its handle is in use.
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='ef']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='com.galvorio.hianalytics.ab.ef.ab']]"
		[global::Android.Runtime.Register ("ab", "(Lcom/galvorio/hianalytics/ab/ef/ab;)V", "GetAb_Lcom_galvorio_hianalytics_ab_ef_ab_Handler")]
		public virtual unsafe void SetEntries (global::Com.Galvorio.Hianalytics.AB.EF.EntryMap p0)
		{
			const string __id = "ab.(Lcom/galvorio/hianalytics/ab/ef/ab;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same null handling and lifetime rule as SetHandler: a borrowed handle, with p0 kept
			// alive past the call.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='ef']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("ab", "(Ljava/lang/String;)V", "GetAb_Ljava_lang_String_Handler")]
		public virtual unsafe void RecordEvent (string? p0)
		{
			const string __id = "ab.(Ljava/lang/String;)V";
			// The string goes over as a local reference that is deleted in finally, even if the
			// Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='ef']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("ab", "(Ljava/util/List;)V", "GetAb_Ljava_util_List_Handler")]
		public virtual unsafe void SetEvents (global::System.Collections.Generic.IList<global::Com.Galvorio.Hianalytics.Events.EventBridge>? p0)
		{
			const string __id = "ab.(Ljava/util/List;)V";
			// The managed list is turned into a Java list local reference (null gives a null
			// handle). It is deleted in finally, and p0 is kept alive until then.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Galvorio.Hianalytics.Events.EventBridge>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='ef']/method[@name='cd' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cd", "()Lorg/json/JSONObject;", "GetCdHandler")]
		public virtual unsafe global::Org.Json.JSONObject? GetPayload ()
		{
			const string __id = "cd.()Lorg/json/JSONObject;";
			try {
				// Virtual dispatch reaches a subclass override if there is one. The returned local
				// reference is owned by the new JSONObject wrapper, and a null result gives null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='ef']/method[@name='zzgetCd2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("zzgetCd2", "()Lorg/json/JSONObject;", "")]
		public unsafe global::Org.Json.JSONObject? GetReportData ()
		{
			const string __id = "zzgetCd2.()Lorg/json/JSONObject;";
			try {
				// Called through InvokeAbstractObjectMethod, so dispatch is on the Java object's
				// runtime class. The method is not virtual and its Register entry names no
				// handler, so a managed subclass cannot override it for Java callers.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning restore CA1822

	}
}
