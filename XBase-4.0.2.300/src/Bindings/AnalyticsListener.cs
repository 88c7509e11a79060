/*
 * Binds an abstract Java class so that managed code can both call Java implementations of it and
 * supply its own. Managed subclasses override GetName, Lookup, GetTag, GetToken and GetCount. Java
 * reaches those overrides through the n_ callbacks, whose delegates the Get...Handler methods
 * create once and keep in the cb_ fields. StartSession is the one concrete method and calls the
 * Java implementation. When a Java object of this class must be wrapped without a managed
 * subclass, AnalyticsListenerInvoker provides the abstract methods by calling the Java ones.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Bindings {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/cd/bc/bc", DoNotGenerateAcw=true)]
	public abstract class AnalyticsListener : global::Java.Lang.Object {
		/// <summary>
		/// Cached callback delegate for GetName. Each cb_ field below is filled on first use by its
		/// handler method and then reused.
		/// </summary>
		static Delegate cb_ab;
		static Delegate cb_ab_Landroid_content_Context_;
		static Delegate cb_ab_Ljava_lang_String_;
		static Delegate cb_bc;
		static Delegate cb_cd;
		static Delegate cb_de;
		/// <summary>
		/// JNI class handle of the bound Java class. The invoker is registered under the same Java
		/// name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Routes inherited calls through this class's member table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Dispatch boundary: base calls from a managed subclass go non-virtually to the Java
		/// implementation at this level.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. The transfer argument decides whether this wrapper
		/// takes over that reference.
		/// </summary>
		protected AnalyticsListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/constructor[@name='bc' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AnalyticsListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the runtime has already bound this instance to a Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Because this class is abstract, GetType() is always a concrete managed subclass, so
			// the Java object is created for that subclass's Java type.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is bound before FinishCreateInstance runs the Java constructor.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Delegate used when Java calls ab() on an object whose GetName is overridden in managed
		/// code.
		/// </summary>
		static Delegate GetAbHandler ()
		{
			if (cb_ab == null)
				cb_ab = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Ab);
			return cb_ab;
		}

		/// <summary>
		/// The override's name goes back as a new Java string. A null name becomes a zero handle.
		/// </summary>
		static IntPtr n_Ab (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetName ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='ab' and count(parameter)=0]"
		[Register ("ab", "()Ljava/lang/String;", "GetAbHandler")]
		public abstract string GetName ();

		/// <summary>
		/// Built when a managed subclass overrides StartSession.
		/// </summary>
		static Delegate GetAb_Landroid_content_Context_Handler ()
		{
			if (cb_ab_Landroid_content_Context_ == null)
				cb_ab_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Ab_Landroid_content_Context_);
			return cb_ab_Landroid_content_Context_;
		}

		/// <summary>
		/// The Context is borrowed from the caller. The returned ResultListener goes to Java as a
		/// new local reference.
		/// </summary>
		static IntPtr n_Ab_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.StartSession (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("ab", "(Landroid/content/Context;)Lcom/galvorio/hianalytics/ab/cd/ab/ab;", "GetAb_Landroid_content_Context_Handler")]
		public virtual unsafe global::Com.Galvorio.Hianalytics.Callbacks.ResultListener StartSession (global::Android.Content.Context p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Context is sent as a null reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// For a managed subclass this call goes non-virtually to the Java implementation, so
			// an override that calls base does not recurse.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("ab.(Landroid/content/Context;)Lcom/galvorio/hianalytics/ab/cd/ab/ab;", this, __args);
			// TransferLocalRef releases the local reference after wrapping.
			return global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Callbacks.ResultListener> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate GetAb_Ljava_lang_String_Handler ()
		{
			if (cb_ab_Ljava_lang_String_ == null)
				cb_ab_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Ab_Ljava_lang_String_);
			return cb_ab_Ljava_lang_String_;
		}

		/// <summary>
		/// The ! operator only affects compiler warnings. A null from Lookup still reaches
		/// NewString and becomes a zero handle.
		/// </summary>
		static IntPtr n_Ab_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string rtn = __this.Lookup (p0)!;
			return JNIEnv.NewString (rtn);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("ab", "(Ljava/lang/String;)Ljava/lang/String;", "GetAb_Ljava_lang_String_Handler")]
		public abstract string? Lookup (string p0);

		static Delegate GetInvokeBcHandler ()
		{
			if (cb_bc == null)
				cb_bc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_InvokeBc);
			return cb_bc;
		}

		/// <summary>
		/// Returns GetTag's string as a new Java string, or zero for null.
		/// </summary>
		static IntPtr n_InvokeBc (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetTag ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='bc' and count(parameter)=0]"
		[Register ("bc", "()Ljava/lang/String;", "GetInvokeBcHandler")]
		public abstract string? GetTag ();

		static Delegate GetCdHandler ()
		{
			if (cb_cd == null)
				cb_cd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Cd);
			return cb_cd;
		}

		/// <summary>
		/// Returns GetToken's string as a new Java string, or zero for null.
		/// </summary>
		static IntPtr n_Cd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.GetToken ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='cd' and count(parameter)=0]"
		[Register ("cd", "()Ljava/lang/String;", "GetCdHandler")]
		public abstract string? GetToken ();

		static Delegate GetDeHandler ()
		{
			if (cb_de == null)
				cb_de = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_De);
			return cb_de;
		}

		/// <summary>
		/// An int return needs no marshaling, so the override's value goes back to Java unchanged.
		/// </summary>
		static int n_De (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bindings.AnalyticsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetCount ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='de' and count(parameter)=0]"
		[Register ("de", "()I", "GetDeHandler")]
		public abstract int GetCount ();

		/// <summary>
		/// Member table that resolves and caches method IDs for the calls in this class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("com/galvorio/hianalytics/ab/cd/bc/bc", typeof (AnalyticsListener));
	}

	/// <summary>
	/// Concrete type registered under the same Java class and used to wrap Java objects of the
	/// abstract class. Its overrides call InvokeAbstract... methods, which always dispatch
	/// virtually, so the Java object's own implementation runs.
	/// </summary>
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/cd/bc/bc", DoNotGenerateAcw=true)]
	internal class AnalyticsListenerInvoker : AnalyticsListener {

		/// <summary>
		/// The only constructor wraps an existing handle, so this type never creates Java objects
		/// itself.
		/// </summary>
		public AnalyticsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returns the invoker's own table, which is bound to the same Java class but has this type
		/// as its managed peer.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Here ThresholdType is the invoker itself, while ThresholdClass is inherited from
		/// AnalyticsListener.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='ab' and count(parameter)=0]"
		[Register ("ab", "()Ljava/lang/String;", "GetAbHandler")]
		public override unsafe string GetName ()
		{
			// Virtual Java call to ab(). The local reference is freed once the string has been
			// copied.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("ab.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("ab", "(Ljava/lang/String;)Ljava/lang/String;", "GetAb_Ljava_lang_String_Handler")]
		public override unsafe string? Lookup (string? p0)
		{
			// The argument becomes a Java string local reference, or zero for null. The finally
			// block frees it even if the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("ab.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='bc' and count(parameter)=0]"
		[Register ("bc", "()Ljava/lang/String;", "GetInvokeBcHandler")]
		public override unsafe string? GetTag ()
		{
			// A null Java result comes back as null.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("bc.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='cd' and count(parameter)=0]"
		[Register ("cd", "()Ljava/lang/String;", "GetCdHandler")]
		public override unsafe string? GetToken ()
		{
			// Same as GetTag, for Java method cd.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("cd.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='bc']/method[@name='de' and count(parameter)=0]"
		[Register ("de", "()I", "GetDeHandler")]
		public override unsafe int GetCount ()
		{
			// The int comes back directly, so there is no reference to free.
			return _members.InstanceMethods.InvokeAbstractInt32Method ("de.()I", this, null);
		}

		/// <summary>
		/// Kept separate from AnalyticsListener's table. Both resolve against the same Java class
		/// name.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("com/galvorio/hianalytics/ab/cd/bc/bc", typeof (AnalyticsListenerInvoker));
	}
}
