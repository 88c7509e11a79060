/*
 * Wraps one Java class as a managed peer so C# code can call its methods and Java can reach
 * managed overrides of them. Each public method packs its arguments into JNI values, calls the
 * Java method through the shared _members table, and turns the returned local reference into a
 * managed string or wrapper. Calls in the other direction arrive at the n_ methods, which the
 * runtime finds through the handler named in each Register attribute. The Get...Handler methods
 * build those marshaling delegates once and cache them in the cb_ fields. GetInstance returns a
 * wrapper for an instance that the Java side supplies.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Bindings {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/cd/bc/ab", DoNotGenerateAcw=true)]
	public class AnalyticsBridge : global::Java.Lang.Object {
		/// <summary>
		/// Cached callback delegate for Initialize. It stays null until
		/// GetInvokeAb_Landroid_content_Context_Handler first runs, and the same delegate is
		/// returned after that, so it stays referenced for as long as Java may call it.
		/// </summary>
		static Delegate cb_ab_Landroid_content_Context_;
		/// <summary>
		/// Cached callback delegate for GetInfo, filled on first request by GetInvokeAb_ZHandler.
		/// </summary>
		static Delegate cb_ab_Z;
		/// <summary>
		/// Cached callback delegate for CreateListener.
		/// </summary>
		static Delegate cb_ab_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Cached callback delegate for BuildPair.
		/// </summary>
		static Delegate cb_bc_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Cached callback delegates for Transform, Resolve, Normalize and Validate, in that order
		/// from here down.
		/// </summary>
		static Delegate cb_cd_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_de_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_ef_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_fg_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// JNI class handle of the bound Java type, read from _members. The new modifier hides
		/// Java.Lang.Object's own class_ref, so code in this type resolves to this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class this type's member table, so inherited calls resolve methods on the
		/// bound Java class rather than on java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this marks the bound class as the dispatch boundary. Base
		/// calls made from a managed subclass can then go non-virtually to this class's Java
		/// implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass. A subclass whose runtime type differs from this
		/// one is treated as an override.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. With TransferLocalRef the wrapper takes over the passed
		/// local reference; with DoNotTransfer the caller keeps ownership of it.
		/// </summary>
		protected AnalyticsBridge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/constructor[@name='ab' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AnalyticsBridge () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime built this instance around a Java object
			// that was created first. In that case no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than typeof(AnalyticsBridge) lets a managed subclass get an
			// object of its own Java type.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is attached before FinishCreateInstance runs the Java constructor, so the
			// wrapper is already bound when that constructor executes. TransferLocalRef hands the
			// local reference to the wrapper.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='ab' and count(parameter)=0]"
		[Register ("ab", "()Lcom/galvorio/hianalytics/ab/cd/bc/ab;", "")]
		public static unsafe global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge GetInstance ()
		{
			// Static call with no arguments. The result is a JNI local reference to whatever
			// instance the Java method returns.
			global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("ab.()Lcom/galvorio/hianalytics/ab/cd/bc/ab;", null);
			// TransferLocalRef lets GetObject release the local reference after wrapping it. If
			// Java returns null, the zero handle yields null.
			return global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (__result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The runtime calls this, through the name in Initialize's Register attribute, when a
		/// managed subclass overrides Initialize. The delegate is created on first use and reused
		/// afterwards.
		/// </summary>
		static Delegate GetInvokeAb_Landroid_content_Context_Handler ()
		{
			if (cb_ab_Landroid_content_Context_ == null)
				cb_ab_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeAb_Landroid_content_Context_);
			return cb_ab_Landroid_content_Context_;
		}

		/// <summary>
		/// Entry point for Java calls into an overridden Initialize. Both handles are borrowed
		/// (DoNotTransfer) because the JNI caller owns them. The call goes through the virtual
		/// Initialize so the managed override runs.
		/// </summary>
		static void n_InvokeAb_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Initialize (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("ab", "(Landroid/content/Context;)V", "GetInvokeAb_Landroid_content_Context_Handler")]
		public virtual unsafe void Initialize (global::Android.Content.Context p0)
		{
			// One argument slot on the stack. It only needs to live for the duration of this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Context is sent to Java as a null reference (IntPtr.Zero).
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The string "name.signature" selects the Java overload. For a managed subclass the
			// call is made non-virtually, so an override that calls base reaches the Java code
			// instead of looping back into itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(Landroid/content/Context;)V", this, __args);
			// Keeps the Context wrapper reachable until Java returns, so the collector cannot
			// release its handle in the middle of the call.
			global::System.GC.KeepAlive (p0);
		}

		/// <summary>
		/// Builds and caches the callback delegate for Java calls to the boolean overload. It is
		/// used when GetInfo is overridden.
		/// </summary>
		static Delegate GetInvokeAb_ZHandler ()
		{
			if (cb_ab_Z == null)
				cb_ab_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_InvokeAb_Z);
			return cb_ab_Z;
		}

		/// <summary>
		/// The override's result is copied into a new Java string local reference. A null string
		/// becomes a zero handle.
		/// </summary>
		static IntPtr n_InvokeAb_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetInfo (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("ab", "(Z)Ljava/lang/String;", "GetInvokeAb_ZHandler")]
		public virtual unsafe string GetInfo (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A bool is placed directly in the slot as a JNI boolean, so no reference needs to be
			// freed.
			__args [0] = new JniArgumentValue (p0);
			// TransferLocalRef lets GetString delete the returned local reference after copying it
			// into a managed string. A null Java string returns null.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("ab.(Z)Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Builds and caches the callback delegate used when CreateListener is overridden in
		/// managed code.
		/// </summary>
		static Delegate GetInvokeAb_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_ab_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_ab_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_InvokeAb_Ljava_lang_String_Ljava_lang_String_);
			return cb_ab_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both strings arrive as borrowed references. ToLocalJniHandle gives Java a fresh local
		/// reference to the returned listener, or zero for null.
		/// </summary>
		static IntPtr n_InvokeAb_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CreateListener (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='ab' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("ab", "(Ljava/lang/String;Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/cd/ab/ab;", "GetInvokeAb_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Galvorio.Hianalytics.Callbacks.ResultListener CreateListener (string? p0, string p1)
		{
			// Each string is copied into a new Java string local reference. A null string gives
			// IntPtr.Zero, which is how a null p0 reaches Java.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The finally block frees both local references even if the Java call throws. JNI
			// local references are limited per frame, so leaking them in repeated calls could
			// exhaust the table.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("ab.(Ljava/lang/String;Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/cd/ab/ab;", this, __args);
				// The returned Java object is wrapped as a ResultListener. TransferLocalRef
				// releases the local reference once it has been wrapped.
				return global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Callbacks.ResultListener> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Builds and caches the callback delegate for managed overrides of BuildPair.
		/// </summary>
		static Delegate GetBc_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_bc_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_bc_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Bc_Ljava_lang_String_Ljava_lang_String_);
			return cb_bc_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Either string may be null. The returned Pair goes back to Java as a new local reference,
		/// or zero for null.
		/// </summary>
		static IntPtr n_Bc_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BuildPair (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='bc' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("bc", "(Ljava/lang/String;Ljava/lang/String;)Landroid/util/Pair;", "GetBc_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Android.Util.Pair? BuildPair (string? p0, string? p1)
		{
			// Same marshaling as CreateListener: two new string local references, both freed in
			// the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("bc.(Ljava/lang/String;Ljava/lang/String;)Landroid/util/Pair;", this, __args);
				// A null result from Java becomes a null Pair, which the nullable return type
				// permits.
				return global::Java.Lang.Object.GetObject<Android.Util.Pair> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Builds and caches the callback delegate for managed overrides of Transform. Resolve,
		/// Normalize and Validate below repeat this pattern.
		/// </summary>
		static Delegate GetCd_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_cd_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_cd_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Cd_Ljava_lang_String_Ljava_lang_String_);
			return cb_cd_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Borrowed string arguments in; the override's string goes back as a new Java string, with
		/// null mapping to a zero handle.
		/// </summary>
		static IntPtr n_Cd_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Transform (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='cd' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("cd", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetCd_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string? Transform (string? p0, string? p1)
		{
			// Only forwards to Java method cd. Resolve, Normalize and Validate below follow the
			// same steps for de, ef and fg, and differ only in the member string.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The member string must match the signature in the Register attribute exactly, or
				// the method lookup fails at run time.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("cd.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				// The Java string is copied out and its local reference freed. A null Java result
				// returns null.
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Builds and caches the callback delegate for managed overrides of Resolve.
		/// </summary>
		static Delegate GetDe_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_de_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_de_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_De_Ljava_lang_String_Ljava_lang_String_);
			return cb_de_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Same callback shape as n_Cd_..., calling Resolve instead.
		/// </summary>
		static IntPtr n_De_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Resolve (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='de' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("de", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetDe_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string? Resolve (string? p0, string? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("de.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Builds and caches the callback delegate for managed overrides of Normalize.
		/// </summary>
		static Delegate GetEf_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_ef_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_ef_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Ef_Ljava_lang_String_Ljava_lang_String_);
			return cb_ef_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Same callback shape, calling Normalize.
		/// </summary>
		static IntPtr n_Ef_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Normalize (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='ef' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("ef", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetEf_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string? Normalize (string? p0, string? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("ef.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Builds and caches the callback delegate for managed overrides of Validate.
		/// </summary>
		static Delegate GetFg_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_fg_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_fg_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Fg_Ljava_lang_String_Ljava_lang_String_);
			return cb_fg_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Same callback shape, calling Validate.
		/// </summary>
		static IntPtr n_Fg_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Validate (p0, p1));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='ab']/method[@name='fg' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("fg", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetFg_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string? Validate (string? p0, string? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("fg.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Every call above goes through this one table. It resolves JNI method IDs from the
		/// "name.signature" strings, caches them, and backs class_ref, ThresholdClass and
		/// ThresholdType.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("com/galvorio/hianalytics/ab/cd/bc/ab", typeof (AnalyticsBridge));
	}
}
