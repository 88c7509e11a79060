/*
 * Binds an abstract Java class for managed code. ReportHandlerBase forwards its String-taking
 * methods and one String field to Java through JNI. It declares BuildPayload abstract, so a
 * managed subclass must supply the JSON payload. When Java calls one of these methods on an object
 * with a managed subclass, the n_ callbacks find that peer, convert the argument and run the
 * managed override. ReportHandlerBaseInvoker stands in for Java instances whose concrete class has
 * no managed binding, and implements BuildPayload by calling the Java method. Both types resolve
 * methods through their own _members tables, which name the same Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Bridge
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/bc/bc", DoNotGenerateAcw=true)]
	public abstract partial class ReportHandlerBase : global::Java.Lang.Object, global::Com.Galvorio.Hianalytics.Bridge.IReportSource {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/field[@name='zzgetBc2']"
		[Register ("zzgetBc2")]
		protected string? ReportTag {
			// Reads the Java String field zzgetBc2 of this object. TransferLocalRef lets GetString
			// release the local reference after copying the text.
			get { return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("zzgetBc2.Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
			set {
				// Each set creates a fresh Java string, stores it in the field, then drops the
				// local reference in finally. From then on the field's own reference keeps the
				// Java string alive.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					// JniObjectReference wraps the raw handle so SetValue can store it as an
					// object field value under the id "zzgetBc2.Ljava/lang/String;".
					_members.InstanceFields.SetValue ("zzgetBc2.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNI handle of the abstract Java class, taken from this type's _members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this type's member table. ReportHandlerBaseInvoker overrides this to return its
		/// own.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports the bound Java class and managed type to the
		/// Java.Lang.Object base so it can tell this type apart from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The runtime reaches it through
		/// ReportHandlerBaseInvoker, since the abstract type cannot be created directly.
		/// </summary>
		protected ReportHandlerBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/constructor[@name='bc' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ReportHandlerBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the no-argument constructor, passed to both creation steps below.
			const string __id = "()V";

			// A non-zero handle means a Java object is already attached, for example when Java
			// created the object first. In that case no second Java object is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Uses the runtime type, which here is always a subclass because ReportHandlerBase
				// is abstract. This way the Java object is created from that subclass's Java
				// class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// TransferLocalRef gives this peer ownership of the new reference before
				// FinishCreateInstance completes creation with the same id.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the ab(String) callback, created on first use by the getter below.
		/// </summary>
		static global::System.Delegate? cb_ab_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAb_Ljava_lang_String_Handler ()
		{
			if (cb_ab_Ljava_lang_String_ == null)
				cb_ab_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ab_Ljava_lang_String_);
			return cb_ab_Ljava_lang_String_;
		}

#pragma warning restore 0169
		/// <summary>
		/// Runs when Java calls ab(String) on an object with a managed peer. __this may be a
		/// subclass, so the virtual RecordEvent reaches its override.
		/// </summary>
		static void n_Ab_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ReportHandlerBase __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordEvent (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("ab", "(Ljava/lang/String;)V", "GetAb_Ljava_lang_String_Handler")]
		public virtual unsafe void RecordEvent (string? p0)
		{
			// Creates a Java string for the argument and deletes it in finally whether the Java
			// call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_bc_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on SetSessionId names this getter, and the two names must stay in
		/// step for native registration to find it.
		/// </summary>
		static Delegate GetInvokeBc_Ljava_lang_String_Handler ()
		{
			if (cb_bc_Ljava_lang_String_ == null)
				cb_bc_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeBc_Ljava_lang_String_);
			return cb_bc_Ljava_lang_String_;
		}

#pragma warning restore 0169
		static void n_InvokeBc_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ReportHandlerBase __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSessionId (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/method[@name='bc' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("bc", "(Ljava/lang/String;)V", "GetInvokeBc_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSessionId (string? p0)
		{
			// Same local-reference handling as RecordEvent, using the bc(String) id.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("bc.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_cd_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCd_Ljava_lang_String_Handler ()
		{
			if (cb_cd_Ljava_lang_String_ == null)
				cb_cd_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Cd_Ljava_lang_String_);
			return cb_cd_Ljava_lang_String_;
		}

#pragma warning restore 0169
		static void n_Cd_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ReportHandlerBase __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the converted string to the virtual SubmitPayload, reaching a subclass
			// override if one exists.
			__this.SubmitPayload (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/method[@name='cd' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("cd", "(Ljava/lang/String;)V", "GetCd_Ljava_lang_String_Handler")]
		public virtual unsafe void SubmitPayload (string? p0)
		{
			// The Java string for the argument lives only for the cd(String) call and is deleted
			// in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("cd.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_de_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDe_Ljava_lang_String_Handler ()
		{
			if (cb_de_Ljava_lang_String_ == null)
				cb_de_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_De_Ljava_lang_String_);
			return cb_de_Ljava_lang_String_;
		}

#pragma warning restore 0169
		static void n_De_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ReportHandlerBase __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the converted string to the virtual FlushQueue.
			__this.FlushQueue (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/method[@name='de' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("de", "(Ljava/lang/String;)V", "GetDe_Ljava_lang_String_Handler")]
		public virtual unsafe void FlushQueue (string? p0)
		{
			// The Java string for the argument lives only for the de(String) call and is deleted
			// in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("de.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_ef_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetEf_Ljava_lang_String_Handler ()
		{
			if (cb_ef_Ljava_lang_String_ == null)
				cb_ef_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ef_Ljava_lang_String_);
			return cb_ef_Ljava_lang_String_;
		}

#pragma warning restore 0169
		static void n_Ef_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ReportHandlerBase __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReportError (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/method[@name='ef' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("ef", "(Ljava/lang/String;)V", "GetEf_Ljava_lang_String_Handler")]
		public virtual unsafe void ReportError (string? p0)
		{
			// The Java string for the argument lives only for the ef(String) call and is deleted
			// in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("ef.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_fg_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFg_Ljava_lang_String_Handler ()
		{
			if (cb_fg_Ljava_lang_String_ == null)
				cb_fg_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Fg_Ljava_lang_String_);
			return cb_fg_Ljava_lang_String_;
		}

#pragma warning restore 0169
		static void n_Fg_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ReportHandlerBase __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the converted string to the virtual SetUserId.
			__this.SetUserId (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/method[@name='fg' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fg", "(Ljava/lang/String;)V", "GetFg_Ljava_lang_String_Handler")]
		public virtual unsafe void SetUserId (string? p0)
		{
			// The Java string for the argument lives only for the fg(String) call and is deleted
			// in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("fg.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/method[@name='zzgetCd2' and count(parameter)=0]"
		[Register ("zzgetCd2", "()Lorg/json/JSONObject;", "GetZzgetCd2Handler")]
		public abstract global::Org.Json.JSONObject? BuildPayload ();

		static global::System.Delegate? cb_zzgetCd2;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the abstract BuildPayload names this getter. It lets each
		/// managed subclass's override be registered as Java's zzgetCd2.
		/// </summary>
		static Delegate GetZzgetCd2Handler ()
		{
			if (cb_zzgetCd2 == null)
				cb_zzgetCd2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ZzgetCd2);
			return cb_zzgetCd2;
		}

#pragma warning restore 0169
		/// <summary>
		/// Called when Java asks a managed subclass for its payload. The override builds the
		/// JSONObject, and ToLocalJniHandle returns it as a local reference that Java will own.
		/// </summary>
		static IntPtr n_ZzgetCd2 (IntPtr jnienv, IntPtr native__this)
		{
			ReportHandlerBase __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.BuildPayload ());
		}

		/// <summary>
		/// JNI member table for the abstract Java class, keyed by the same class name as the
		/// Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/bc/bc", typeof (ReportHandlerBase));
	}

	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/bc/bc", DoNotGenerateAcw=true)]
	internal partial class ReportHandlerBaseInvoker : ReportHandlerBase {

		/// <summary>
		/// Used by the runtime when it needs a managed object for a Java instance of this abstract
		/// class and knows no more specific managed type.
		/// </summary>
		public ReportHandlerBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// A separate table tied to the invoker type, so ThresholdType and member lookups use
		/// ReportHandlerBaseInvoker rather than the abstract base.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/bc/bc", typeof (ReportHandlerBaseInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='bc']/method[@name='zzgetCd2' and count(parameter)=0]"
		[Register ("zzgetCd2", "()Lorg/json/JSONObject;", "GetZzgetCd2Handler")]
		public override unsafe global::Org.Json.JSONObject? BuildPayload ()
		{
			const string __id = "zzgetCd2.()Lorg/json/JSONObject;";
			try {
				// InvokeAbstractObjectMethod always dispatches through Java's virtual lookup,
				// reaching the concrete Java class's zzgetCd2. GetObject then takes over the
				// returned local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
