/*
 * Exposes a Java class to managed code through JNI. Each Java method gets a public managed method
 * that calls into Java. It also gets a static n_ callback and a lazily cached delegate, so Java
 * can reach a managed override of that method. Calls from C# go through the static _members table,
 * which resolves each method by an id made of the Java name and JNI signature, such as
 * "ab.(Ljava/lang/String;)V". Calls from Java enter through the n_ callbacks. These find the
 * managed peer for the Java reference, convert JNI arguments to managed values, run the virtual
 * method and turn any result back into a new local JNI reference. Strings cross as Java strings
 * and JSON objects as wrapped org.json peers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Bridge
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/bc/de", DoNotGenerateAcw=true)]
	public partial class ReportHandler : global::Java.Lang.Object, global::Com.Galvorio.Hianalytics.Bridge.IReportSource {

		/// <summary>
		/// JNI handle of the bound Java class, taken from the shared _members table rather than
		/// looked up again on each use.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the Java.Lang.Object base the per-class member table, which every Invoke* call in
		/// this class uses to resolve and cache its method ids.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports to the Java.Lang.Object base which Java class and
		/// managed type this binding stands for, so it can tell the bound type apart from managed
		/// subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer decides whether this peer takes over
		/// the JNI reference or leaves it with the caller.
		/// </summary>
		protected ReportHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/constructor[@name='de' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ReportHandler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the no-argument Java constructor. The same id goes to both creation
			// steps below so they agree on which constructor runs.
			const string __id = "()V";

			// A non-zero handle means a Java object is already attached to this peer, for example
			// when Java created the object first. Creating a second Java object here would leave
			// two Java objects for one peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Creation uses the runtime type rather than ReportHandler, so a managed subclass
				// gets an instance of its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Binds the new local reference to this peer. TransferLocalRef gives the peer
				// ownership, so it keeps its own reference and the local one can be released.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the two-step creation begun by StartCreateInstance, with the same
				// constructor id and no arguments.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed callback of ab(). It is created on first request
		/// and reused after that.
		/// </summary>
		static global::System.Delegate? cb_ab;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on GetEventName names this getter. The runtime calls it when a
		/// managed subclass overrides that method, to get a delegate it can register as the Java
		/// native implementation.
		/// </summary>
		static Delegate GetAbHandler ()
		{
			// JNINativeWrapper wraps n_Ab so an exception thrown by the managed override is
			// handled at the JNI boundary.
			if (cb_ab == null)
				cb_ab = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Ab);
			return cb_ab;
		}

#pragma warning restore 0169
		/// <summary>
		/// Entry point when Java calls ab() on an object whose managed peer overrides GetEventName.
		/// DoNotTransfer leaves native__this owned by Java. The string result goes back as a new
		/// local reference that Java takes over.
		/// </summary>
		static IntPtr n_Ab (IntPtr jnienv, IntPtr native__this)
		{
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetEventName ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='ab' and count(parameter)=0]"
		[Register ("ab", "()Ljava/lang/String;", "GetAbHandler")]
		public virtual unsafe string? GetEventName ()
		{
			// ab is overloaded on the Java side, so the signature part of this id is what selects
			// the no-argument, String-returning form.
			const string __id = "ab.()Ljava/lang/String;";
			try {
				// For an object whose type is exactly ReportHandler this dispatches through Java's
				// virtual lookup. For a managed subclass it calls the Java implementation
				// directly, so an override that calls base does not loop back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString release the returned local reference once the
				// text is copied into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the ab(String) callback, kept separate from cb_ab because each
		/// overload needs its own native registration.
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
		/// Java-to-managed entry for ab(String). The argument reference belongs to the Java caller,
		/// hence DoNotTransfer; only a managed copy of the text is passed on to the virtual
		/// RecordEvent.
		/// </summary>
		static void n_Ab_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordEvent (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("ab", "(Ljava/lang/String;)V", "GetAb_Ljava_lang_String_Handler")]
		public virtual unsafe void RecordEvent (string? p0)
		{
			// Creates a Java string local reference for the argument. The finally block deletes it
			// whether or not the Java call throws, so repeated calls do not accumulate local
			// references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// stackalloc holds the single JNI argument on the stack for the length of the
				// call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_ab_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetAb_Lorg_json_JSONObject_Handler ()
		{
			if (cb_ab_Lorg_json_JSONObject_ == null)
				cb_ab_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ab_Lorg_json_JSONObject_);
			return cb_ab_Lorg_json_JSONObject_;
		}

#pragma warning restore 0169
		/// <summary>
		/// Java-to-managed entry for ab(JSONObject). It wraps the incoming reference in a managed
		/// JSONObject peer without taking ownership, then calls the virtual RecordEventData.
		/// </summary>
		static void n_Ab_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Org.Json.JSONObject? p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RecordEventData (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("ab", "(Lorg/json/JSONObject;)V", "GetAb_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void RecordEventData (global::Org.Json.JSONObject? p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Only the raw handle is passed, and a null JSONObject goes as a zero handle, which
			// Java receives as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(Lorg/json/JSONObject;)V", this, __args);
			// Keeps p0 reachable until the Java call has returned. Otherwise the collector could
			// finalize the wrapper and release its handle while Java is still using it.
			GC.KeepAlive (p0);
		}

		static global::System.Delegate? cb_bc;
#pragma warning disable 0169
		static Delegate GetBcHandler ()
		{
			if (cb_bc == null)
				cb_bc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Bc);
			return cb_bc;
		}

#pragma warning restore 0169
		/// <summary>
		/// Same pattern as n_Ab, for bc(): the managed GetSessionId result becomes a new Java
		/// string local reference.
		/// </summary>
		static IntPtr n_Bc (IntPtr jnienv, IntPtr native__this)
		{
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetSessionId ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='bc' and count(parameter)=0]"
		[Register ("bc", "()Ljava/lang/String;", "GetBcHandler")]
		public virtual unsafe string? GetSessionId ()
		{
			// Selects the no-argument, String-returning form of the overloaded Java method bc.
			const string __id = "bc.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static global::System.Delegate? cb_bc_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetBc_Ljava_lang_String_Handler ()
		{
			if (cb_bc_Ljava_lang_String_ == null)
				cb_bc_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Bc_Ljava_lang_String_);
			return cb_bc_Ljava_lang_String_;
		}

#pragma warning restore 0169
		/// <summary>
		/// Java-to-managed entry for bc(String). It copies the Java string argument and passes it
		/// to the virtual SetSessionId.
		/// </summary>
		static void n_Bc_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSessionId (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='bc' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("bc", "(Ljava/lang/String;)V", "GetBc_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSessionId (string? p0)
		{
			// Same local-reference handling as RecordEvent; only the Java method id differs.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("bc.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_cd;
#pragma warning disable 0169
		static Delegate GetCdHandler ()
		{
			if (cb_cd == null)
				cb_cd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Cd);
			return cb_cd;
		}

#pragma warning restore 0169
		/// <summary>
		/// ToLocalJniHandle turns the managed JSONObject returned by GetPayload into a new local
		/// reference for Java to own.
		/// </summary>
		static IntPtr n_Cd (IntPtr jnienv, IntPtr native__this)
		{
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetPayload ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='cd' and count(parameter)=0]"
		[Register ("cd", "()Lorg/json/JSONObject;", "GetCdHandler")]
		public virtual unsafe global::Org.Json.JSONObject? GetPayload ()
		{
			const string __id = "cd.()Lorg/json/JSONObject;";
			try {
				// This is the no-argument form of cd, which returns a JSONObject. The String form
				// is SubmitPayload.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject reuses the managed peer already registered for that Java object, or
				// creates one. With TransferLocalRef it takes ownership of the returned reference.
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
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
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls through the virtual method, so a managed subclass's SubmitPayload override
			// receives the converted string.
			__this.SubmitPayload (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='cd' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("cd", "(Ljava/lang/String;)V", "GetCd_Ljava_lang_String_Handler")]
		public virtual unsafe void SubmitPayload (string? p0)
		{
			// Same local-reference handling as RecordEvent, using the cd(String) id.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("cd.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static global::System.Delegate? cb_de;
#pragma warning disable 0169
		static Delegate GetInvokeDeHandler ()
		{
			if (cb_de == null)
				cb_de = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_InvokeDe);
			return cb_de;
		}

#pragma warning restore 0169
		/// <summary>
		/// Java-to-managed entry for de(). It returns the managed GetEventData result to Java as a
		/// new local reference.
		/// </summary>
		static IntPtr n_InvokeDe (IntPtr jnienv, IntPtr native__this)
		{
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetEventData ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='de' and count(parameter)=0]"
		[Register ("de", "()Lorg/json/JSONObject;", "GetInvokeDeHandler")]
		public virtual unsafe global::Org.Json.JSONObject? GetEventData ()
		{
			// de has both a no-argument JSONObject form and a String form, and the signature in
			// this id separates them.
			const string __id = "de.()Lorg/json/JSONObject;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The reference returned by Java is handed to GetObject with TransferLocalRef, so
				// the peer now owns the reference.
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static global::System.Delegate? cb_de_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetInvokeDe_Ljava_lang_String_Handler ()
		{
			if (cb_de_Ljava_lang_String_ == null)
				cb_de_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeDe_Ljava_lang_String_);
			return cb_de_Ljava_lang_String_;
		}

#pragma warning restore 0169
		static void n_InvokeDe_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the converted string to the virtual FlushQueue, reaching a managed override
			// when one exists.
			__this.FlushQueue (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='de' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("de", "(Ljava/lang/String;)V", "GetInvokeDe_Ljava_lang_String_Handler")]
		public virtual unsafe void FlushQueue (string? p0)
		{
			// Same local-reference handling as RecordEvent, using the de(String) id.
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
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the converted string to the virtual ReportError.
			__this.ReportError (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='ef' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("ef", "(Ljava/lang/String;)V", "GetEf_Ljava_lang_String_Handler")]
		public virtual unsafe void ReportError (string? p0)
		{
			// The Java string created for the argument is deleted in finally after ef(String)
			// returns or throws.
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
			Com.Galvorio.Hianalytics.Bridge.ReportHandler __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.ReportHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the converted string to the virtual SetUserId.
			__this.SetUserId (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='fg' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fg", "(Ljava/lang/String;)V", "GetFg_Ljava_lang_String_Handler")]
		public virtual unsafe void SetUserId (string? p0)
		{
			// The Java string created for the argument is deleted in finally after fg(String)
			// returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("fg.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/class[@name='de']/method[@name='ZzgetCd2' and count(parameter)=0]"
		[Register ("ZzgetCd2", "()Lorg/json/JSONObject;", "")]
		public unsafe global::Org.Json.JSONObject? BuildPayload ()
		{
			// The Register attribute gives an empty connector and the method is not virtual in C#.
			// So no Java-to-managed callback exists for it, and managed code cannot override it.
			const string __id = "ZzgetCd2.()Lorg/json/JSONObject;";
			try {
				// InvokeAbstractObjectMethod always uses Java's virtual lookup, so the
				// implementation in the Java object's actual class runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Per-class JNI member table keyed by the Java class name. Every method id in this class
		/// is resolved and cached through it, and the name must match the one in the class's
		/// Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/bc/de", typeof (ReportHandler));
	}
}
