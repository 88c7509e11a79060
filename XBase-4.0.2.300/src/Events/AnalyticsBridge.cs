/*
 * Wraps an existing Java class so .NET code can call its instance methods and .NET subclasses can
 * override them. Each Java method has a public virtual wrapper that calls into Java through the
 * shared _members table, a static n_ callback that Java enters when a managed subclass overrides
 * the method, and a getter, named in the Register attribute, that builds and caches the delegate
 * the runtime binds to that callback. Calls made from either side end up in the virtual wrapper,
 * so an override runs whichever side starts the call. Strings cross as JNI local references that
 * each call creates and then deletes or transfers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Events {
	/// <summary>
	/// DoNotGenerateAcw=true binds this type to a Java class that already exists, so no Java
	/// callable wrapper is generated for this base type itself.
	/// </summary>
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/ab/bc", DoNotGenerateAcw=true)]
	public class AnalyticsBridge : global::Java.Lang.Object {
		/// <summary>
		/// Peer-member table for the Java class; every wrapper resolves its method ID here from a
		/// "name.signature" key, so the key must match the Java method exactly or the lookup fails
		/// at call time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/ab/bc", typeof (AnalyticsBridge));

		/// <summary>
		/// Delegate caches, one per Java overload, null until the runtime first asks for that
		/// handler; being static keeps each delegate reachable for the life of the process, and
		/// filling them is not synchronized.
		/// </summary>
		static Delegate cb_ab;
		static Delegate cb_ab_Z;
		static Delegate cb_ab_Ljava_lang_String_;
		static Delegate cb_bc;
		static Delegate cb_bc_Z;
		static Delegate cb_bc_Ljava_lang_String_;
		static Delegate cb_cd;
		static Delegate cb_cd_Z;
		static Delegate cb_cd_Ljava_lang_String_;
		static Delegate cb_de;
		static Delegate cb_de_Z;
		static Delegate cb_de_Ljava_lang_String_;
		static Delegate cb_ef;
		static Delegate cb_fg;
		static Delegate cb_gh;
		static Delegate cb_hi;
		/// <summary>
		/// Raw JNI handle of the bound Java class, read from the same peer table the wrappers use.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, lets the Java.Lang.Object base tell whether an instance is
		/// exactly this bound type or a managed subclass of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer states whether
		/// this wrapper takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected AnalyticsBridge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AnalyticsBridge () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass constructor may already have produced the Java object and set Handle;
			// returning here stops a second Java instance being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Passing GetType() makes the runtime allocate the Java type that matches the
				// actual managed subclass, not this base class, so its overrides can be reached
				// from Java.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef turns the local reference into the wrapper's own handle and
				// releases the local one, so nothing leaks when the constructor returns.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// The Java ()V constructor runs only after SetHandle, so the managed peer is
				// already registered if Java calls back into it during construction.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Named by the Register attribute on Configure(); the runtime calls it when binding a
		/// subclass override, and the delegate is built once and then reused.
		/// </summary>
		static Delegate GetAbHandler ()
		{
			if (cb_ab == null)
				cb_ab = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Ab);
			return cb_ab;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer leaves native__this owned by JNI. Dispatching
		/// through the virtual method means Java receives the override's result when one exists.
		/// </summary>
		static bool n_Ab (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Configure ();
		}

		[global::Android.Runtime.Register ("ab", "()Z", "GetAbHandler")]
		public virtual unsafe bool Configure ()
		{
			// "()Z" is the JNI signature for no arguments and a boolean return; it must match the
			// Java method exactly.
			const string __id = "ab.()Z";

			try {
				// When the instance is a managed subclass, the call goes to the Java
				// implementation non-virtually, so an override that calls base does not loop back
				// into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate GetAb_ZHandler ()
		{
			if (cb_ab_Z == null)
				cb_ab_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Ab_Z);
			return cb_ab_Z;
		}

		/// <summary>
		/// Java boolean arrives already as a managed bool, so no conversion is needed before
		/// dispatch.
		/// </summary>
		static void n_Ab_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Configure (p0);
		}

		[global::Android.Runtime.Register ("ab", "(Z)V", "GetAb_ZHandler")]
		public virtual unsafe void Configure (bool p0)
		{
			const string __id = "ab.(Z)V";

			try {
				// One stack slot for the single argument; it is freed when the method returns and
				// needs no cleanup.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate GetAb_Ljava_lang_String_Handler ()
		{
			if (cb_ab_Ljava_lang_String_ == null)
				cb_ab_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Ab_Ljava_lang_String_);
			return cb_ab_Ljava_lang_String_;
		}

		static void n_Ab_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string without taking ownership of native_p0;
			// a null handle yields a null string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Configure (p0);
		}

		[global::Android.Runtime.Register ("ab", "(Ljava/lang/String;)V", "GetAb_Ljava_lang_String_Handler")]
		public virtual unsafe void Configure (string p0)
		{
			const string __id = "ab.(Ljava/lang/String;)V";

			// Creates a JNI local reference before the try block; a null p0 gives IntPtr.Zero,
			// which reaches Java as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs even if the Java call throws, so the local reference is not kept until the
				// thread returns to Java.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Same handler pattern as GetAbHandler, for the "bc" ()Z overload bound to Apply().
		/// </summary>
		static Delegate GetInvokeBcHandler ()
		{
			if (cb_bc == null)
				cb_bc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_InvokeBc);
			return cb_bc;
		}

		static bool n_InvokeBc (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Apply ();
		}

		[global::Android.Runtime.Register ("bc", "()Z", "GetInvokeBcHandler")]
		public virtual unsafe bool Apply ()
		{
			const string __id = "bc.()Z";

			try {
				// Same non-virtual rule for subclasses as in Configure(); the boolean is returned
				// unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate GetInvokeBc_ZHandler ()
		{
			if (cb_bc_Z == null)
				cb_bc_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_InvokeBc_Z);
			return cb_bc_Z;
		}

		/// <summary>
		/// Dispatches to Apply(bool), so an override of that overload sees the value passed from
		/// Java.
		/// </summary>
		static void n_InvokeBc_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Apply (p0);
		}

		[global::Android.Runtime.Register ("bc", "(Z)V", "GetInvokeBc_ZHandler")]
		public virtual unsafe void Apply (bool p0)
		{
			const string __id = "bc.(Z)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate GetInvokeBc_Ljava_lang_String_Handler ()
		{
			if (cb_bc_Ljava_lang_String_ == null)
				cb_bc_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeBc_Ljava_lang_String_);
			return cb_bc_Ljava_lang_String_;
		}

		static void n_InvokeBc_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Apply (p0);
		}

		[global::Android.Runtime.Register ("bc", "(Ljava/lang/String;)V", "GetInvokeBc_Ljava_lang_String_Handler")]
		public virtual unsafe void Apply (string p0)
		{
			const string __id = "bc.(Ljava/lang/String;)V";

			// Same lifetime as in Configure(string): created here and deleted in finally whatever
			// the Java call does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Handler getter for the "cd" ()Z overload, which is bound to Flush().
		/// </summary>
		static Delegate GetCdHandler ()
		{
			if (cb_cd == null)
				cb_cd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Cd);
			return cb_cd;
		}

		static bool n_Cd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Flush ();
		}

		[global::Android.Runtime.Register ("cd", "()Z", "GetCdHandler")]
		public virtual unsafe bool Flush ()
		{
			const string __id = "cd.()Z";

			try {
				// The result comes straight from the Java boolean method; this wrapper does not
				// interpret it.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate GetCd_ZHandler ()
		{
			if (cb_cd_Z == null)
				cb_cd_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Cd_Z);
			return cb_cd_Z;
		}

		static void n_Cd_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Flush (p0);
		}

		[global::Android.Runtime.Register ("cd", "(Z)V", "GetCd_ZHandler")]
		public virtual unsafe void Flush (bool p0)
		{
			const string __id = "cd.(Z)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Void call with one boolean argument; any Java exception comes back from this
				// call as a managed exception.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate GetCd_Ljava_lang_String_Handler ()
		{
			if (cb_cd_Ljava_lang_String_ == null)
				cb_cd_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Cd_Ljava_lang_String_);
			return cb_cd_Ljava_lang_String_;
		}

		static void n_Cd_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Flush (p0);
		}

		[global::Android.Runtime.Register ("cd", "(Ljava/lang/String;)V", "GetCd_Ljava_lang_String_Handler")]
		public virtual unsafe void Flush (string p0)
		{
			const string __id = "cd.(Ljava/lang/String;)V";

			// String argument handled exactly as in the other (Ljava/lang/String;)V wrappers.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Handler getter for the "de" ()Z overload, which is bound to Suspend().
		/// </summary>
		static Delegate GetDeHandler ()
		{
			if (cb_de == null)
				cb_de = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_De);
			return cb_de;
		}

		static bool n_De (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Suspend ();
		}

		[global::Android.Runtime.Register ("de", "()Z", "GetDeHandler")]
		public virtual unsafe bool Suspend ()
		{
			const string __id = "de.()Z";

			try {
				// Returns the Java boolean result directly; a subclass override replaces it only
				// for calls that start in Java.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		static Delegate GetDe_ZHandler ()
		{
			if (cb_de_Z == null)
				cb_de_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_De_Z);
			return cb_de_Z;
		}

		static void n_De_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Suspend (p0);
		}

		[global::Android.Runtime.Register ("de", "(Z)V", "GetDe_ZHandler")]
		public virtual unsafe void Suspend (bool p0)
		{
			const string __id = "de.(Z)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// One boolean argument, passed in the stack slot filled on the line above.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate GetDe_Ljava_lang_String_Handler ()
		{
			if (cb_de_Ljava_lang_String_ == null)
				cb_de_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_De_Ljava_lang_String_);
			return cb_de_Ljava_lang_String_;
		}

		static void n_De_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Suspend (p0);
		}

		[global::Android.Runtime.Register ("de", "(Ljava/lang/String;)V", "GetDe_Ljava_lang_String_Handler")]
		public virtual unsafe void Suspend (string p0)
		{
			const string __id = "de.(Ljava/lang/String;)V";

			// Local reference for the argument, released in the finally below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The first of four handlers whose delegate type returns an object reference
		/// (_JniMarshal_PP_L) rather than a boolean or void.
		/// </summary>
		static Delegate GetEfHandler ()
		{
			if (cb_ef == null)
				cb_ef = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Ef);
			return cb_ef;
		}

		static IntPtr n_Ef (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a fresh local reference that is handed back to Java as the return
			// value, so it is not deleted here; a null result becomes a Java null.
			return JNIEnv.NewString (__this.GetLabel ());
		}

		[global::Android.Runtime.Register ("ef", "()Ljava/lang/String;", "GetEfHandler")]
		public virtual unsafe string GetLabel ()
		{
			const string __id = "ef.()Ljava/lang/String;";

			try {
				// The object result comes back as a local reference that GetString below must
				// consume.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes GetString read the text and delete the local reference,
				// which is why the finally block has nothing to release.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate GetFgHandler ()
		{
			if (cb_fg == null)
				cb_fg = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Fg);
			return cb_fg;
		}

		static IntPtr n_Fg (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same return path as n_Ef: the managed string the virtual call produces is turned
			// into a new Java string local reference.
			return JNIEnv.NewString (__this.GetTag ());
		}

		[global::Android.Runtime.Register ("fg", "()Ljava/lang/String;", "GetFgHandler")]
		public virtual unsafe string GetTag ()
		{
			const string __id = "fg.()Ljava/lang/String;";

			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Consumes the returned local reference the same way as GetLabel; a null Java
				// string yields null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate GetGhHandler ()
		{
			if (cb_gh == null)
				cb_gh = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Gh);
			return cb_gh;
		}

		static IntPtr n_Gh (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns whatever GetName() yields, including an override's value, to the Java caller
			// as a new string.
			return JNIEnv.NewString (__this.GetName ());
		}

		[global::Android.Runtime.Register ("gh", "()Ljava/lang/String;", "GetGhHandler")]
		public virtual unsafe string GetName ()
		{
			const string __id = "gh.()Ljava/lang/String;";

			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Same transfer-and-read pattern as the other string getters.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate GetHiHandler ()
		{
			if (cb_hi == null)
				cb_hi = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Hi);
			return cb_hi;
		}

		static IntPtr n_Hi (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The last callback; like the others it uses the managed peer that already exists for
			// native__this and does not take ownership of it.
			return JNIEnv.NewString (__this.GetVersion ());
		}

		[global::Android.Runtime.Register ("hi", "()Ljava/lang/String;", "GetHiHandler")]
		public virtual unsafe string GetVersion ()
		{
			const string __id = "hi.()Ljava/lang/String;";

			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The string returned from Java is copied into managed memory, and its local
				// reference is released during that transfer.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
