/*
 * Exposes a Java class to managed code as a peer type. Each public method forwards to the Java
 * method whose name and JNI signature appear in its Register attribute, by asking the shared
 * _members table to invoke it on this object's handle. For each such method, a static Get…Handler
 * lazily builds and caches a delegate to an n_ callback; the runtime uses these when Java code
 * calls a method that a managed subclass overrides. Each callback turns the incoming native handle
 * back into the managed instance, converts strings and maps, and calls the virtual method, so
 * calls in both directions meet in the same public members. Arguments and results cross the
 * boundary as JNI local references, which the code creates and releases around each call.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Events {
	/// <summary>
	/// Binds this managed type to the Java class named in the attribute; DoNotGenerateAcw means no
	/// separate Java wrapper class is produced for this type itself, because it maps onto an
	/// existing Java class.
	/// </summary>
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/ab/cd", DoNotGenerateAcw=true)]
	public class EventCollector : global::Java.Lang.Object {


		/// <summary>
		/// Cached callback delegates, one per overridable Java method and signature. Each stays
		/// null until its Get…Handler is first called. The null check there takes no lock, so
		/// concurrent first calls may each build a delegate, and the last one stored is kept.
		/// </summary>
		static  Delegate cb_isEnabled;
		static  Delegate cb_attributes;
		static  Delegate cb_setAttributes_Z;
		static  Delegate cb_setAttributes_I;
		static  Delegate cb_setAttributes_Ljava_lang_String_;
		static  Delegate cb_setAttributes_Ljava_util_Map_;
		static  Delegate cb_isRunning;
		static  Delegate cb_payload;
		static  Delegate cb_setPayload_Z;
		static  Delegate cb_setPayload_I;
		static  Delegate cb_setPayload_Ljava_lang_String_;
		static  Delegate cb_isDebug;
		static  Delegate cb_mode;
		static  Delegate cb_setMode_Z;
		static  Delegate cb_setMode_Ljava_lang_String_;
		static  Delegate cb_count;
		static  Delegate cb_setCount_Z;
		static  Delegate cb_setCount_Ljava_lang_String_;
		static  Delegate cb_isSampled;
		static  Delegate cb_setSampled_Z;
		static  Delegate cb_setSampled_Ljava_lang_String_;
		static  Delegate cb_isPaused;
		static  Delegate cb_setPaused_Ljava_lang_String_;
		static  Delegate cb_tag;
		static  Delegate cb_name;
		static  Delegate cb_region;
		static  Delegate cb_token;
		static  Delegate cb_version;
		static  Delegate cb_label;
		/// <summary>
		/// Raw JNI handle of the Java class, read from the peer type that _members resolved; it
		/// belongs to the class rather than to any one instance.
		/// </summary>
		internal static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type that this
		/// binding declares, so the base class can tell this type apart from a managed subclass of
		/// it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Per-type member table that pairs the Java class name with this managed type. Method IDs
		/// are looked up by the name-and-signature strings passed to its Invoke… calls, so a string
		/// that doesn't match a Java method only shows up when that method is first invoked.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/ab/cd", typeof (EventCollector));

		/// <summary>
		/// Wraps a Java object that already exists, and no Java constructor runs; transfer decides
		/// whether the new peer takes over the given reference or makes its own.
		/// </summary>
		protected EventCollector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe EventCollector () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created the object first and is now
			// building its managed peer; going on would create a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() is passed rather than this class, so that a managed subclass gets an
			// instance of its own Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The local reference from the allocation is handed to SetHandle, which keeps its own
			// reference and releases the local one.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same signature and argument, after the handle has
			// been set on this peer.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register (".ctor", "(Lcom/galvorio/hianalytics/ab/bc/cd/ab/cd;)V", "")]
		public unsafe EventCollector (global::Com.Galvorio.Hianalytics.Events.EventCollector p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// A null p0 is passed to Java as a null reference.
			var __p0 = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/galvorio/hianalytics/ab/bc/cd/ab/cd;)V", GetType (), &__p0);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/galvorio/hianalytics/ab/bc/cd/ab/cd;)V", this, &__p0);
			// Keeps p0 reachable until the Java constructor has returned, so the raw handle taken
			// from it stays valid while Java uses it.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// The Register attribute on IsEnabled names this method; the runtime calls it when
		/// registering native methods for a managed subclass. The delegate it returns is what lets
		/// Java's call reach n_IsEnabled, with CreateDelegate wrapping it so managed exceptions are
		/// handled at the boundary.
		/// </summary>
		static Delegate GetAHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEnabled);
			return cb_isEnabled;
		}

		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the Java caller; GetObject returns
			// the managed peer for this handle, so the virtual call below reaches a subclass
			// override.
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEnabled ();
		}

		[Register ("a", "()Z", "GetAHandler")]
		public virtual unsafe bool IsEnabled ()
		{
			// When this object is a managed subclass, the Java method is invoked non-virtually, so
			// an override that calls base does not loop back into itself through Java.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("a.()Z", this, null);
		}

		static Delegate GetAbHandler ()
		{
			if (cb_attributes == null)
				cb_attributes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Attributes);
			return cb_attributes;
		}

		static IntPtr n_Attributes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed dictionary from Attributes is turned into a local Java map reference,
			// which the JNI caller receives as the return value.
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.Attributes ());
		}

		[Register ("ab", "()Ljava/util/Map;", "GetAbHandler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> Attributes ()
		{
			// TransferLocalRef lets the returned dictionary wrapper take over the map's local
			// reference; reads then go through to the Java map.
			return JavaDictionary<string, string>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("ab.()Ljava/util/Map;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetAb_ZHandler ()
		{
			if (cb_setAttributes_Z == null)
				cb_setAttributes_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetAttributes_Z);
			return cb_setAttributes_Z;
		}

		static void n_SetAttributes_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAttributes (p0);
		}

		/// <summary>
		/// The four SetAttributes overloads all call Java methods named ab and differ only in
		/// parameter type; the signature string picks the target, so the C# argument type decides
		/// which Java method runs.
		/// </summary>
		[Register ("ab", "(Z)V", "GetAb_ZHandler")]
		public virtual unsafe void SetAttributes (bool p0)
		{
			// A bool fits directly in a JniArgumentValue, so no reference is created or freed,
			// unlike the string and map overloads below.
			var __p0 = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(Z)V", this, &__p0);
		}

		static Delegate GetAb_IHandler ()
		{
			if (cb_setAttributes_I == null)
				cb_setAttributes_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAttributes_I);
			return cb_setAttributes_I;
		}

		static void n_SetAttributes_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAttributes (p0);
		}

		[Register ("ab", "(I)V", "GetAb_IHandler")]
		public virtual unsafe void SetAttributes (int p0)
		{
			var __p0 = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(I)V", this, &__p0);
		}

		static Delegate GetAb_Ljava_lang_String_Handler ()
		{
			if (cb_setAttributes_Ljava_lang_String_ == null)
				cb_setAttributes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAttributes_Ljava_lang_String_);
			return cb_setAttributes_Ljava_lang_String_;
		}

		static void n_SetAttributes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string; DoNotTransfer leaves the caller's
			// reference untouched.
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAttributes (p0);
		}

		[Register ("ab", "(Ljava/lang/String;)V", "GetAb_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAttributes (string p0)
		{
			// NewString creates a local reference. The finally block deletes it even when the Java
			// call throws, so repeated calls don't fill the local reference table.
			IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
			try {
				// One argument slot on the stack, used only for the duration of the invoke call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(Ljava/lang/String;)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetAb_Ljava_util_Map_Handler ()
		{
			if (cb_setAttributes_Ljava_util_Map_ == null)
				cb_setAttributes_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAttributes_Ljava_util_Map_);
			return cb_setAttributes_Ljava_util_Map_;
		}

		static void n_SetAttributes_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, string> p0 = JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAttributes (p0);
		}

		[Register ("ab", "(Ljava/util/Map;)V", "GetAb_Ljava_util_Map_Handler")]
		public virtual unsafe void SetAttributes (global::System.Collections.Generic.IDictionary<string, string> p0)
		{
			// ToLocalJniHandle yields a local reference to a Java map for p0; it is freed in the
			// finally block once the call returns or throws.
			IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(Ljava/util/Map;)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p0 reachable until the Java call is done with the map taken from it.
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetBHandler ()
		{
			if (cb_isRunning == null)
				cb_isRunning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRunning);
			return cb_isRunning;
		}

		static bool n_IsRunning (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRunning ();
		}

		[Register ("b", "()Z", "GetBHandler")]
		public virtual unsafe bool IsRunning ()
		{
			// Each call crosses into Java; nothing is cached on the managed side, so two calls can
			// return different values if the Java object changes in between.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("b.()Z", this, null);
		}

		static Delegate GetBcHandler ()
		{
			if (cb_payload == null)
				cb_payload = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Payload);
			return cb_payload;
		}

		static IntPtr n_Payload (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to the Java object behind the managed result, which
			// the JNI caller receives.
			return JNIEnv.ToLocalJniHandle (__this.Payload ());
		}

		[Register ("bc", "()Lcom/galvorio/hianalytics/ab/bc/cd/ab/bc;", "GetBcHandler")]
		public virtual unsafe global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge Payload ()
		{
			// GetObject turns the returned local reference into an AnalyticsBridge, reusing an
			// existing managed peer for that Java object when there is one, and takes over the
			// local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.AnalyticsBridge> (_members.InstanceMethods.InvokeVirtualObjectMethod ("bc.()Lcom/galvorio/hianalytics/ab/bc/cd/ab/bc;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetBc_ZHandler ()
		{
			if (cb_setPayload_Z == null)
				cb_setPayload_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetPayload_Z);
			return cb_setPayload_Z;
		}

		static void n_SetPayload_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPayload (p0);
		}

		/// <summary>
		/// The bool, int and string overloads of SetPayload reach three different Java methods
		/// named bc, told apart only by the signature string.
		/// </summary>
		[Register ("bc", "(Z)V", "GetBc_ZHandler")]
		public virtual unsafe void SetPayload (bool p0)
		{
			var __p0 = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("bc.(Z)V", this, &__p0);
		}

		static Delegate GetBc_IHandler ()
		{
			if (cb_setPayload_I == null)
				cb_setPayload_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPayload_I);
			return cb_setPayload_I;
		}

		static void n_SetPayload_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPayload (p0);
		}

		[Register ("bc", "(I)V", "GetBc_IHandler")]
		public virtual unsafe void SetPayload (int p0)
		{
			var __p0 = new JniArgumentValue (p0);
			// An int maps to a 32-bit JNI int without conversion, so any value, including
			// negatives, is passed through as is.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("bc.(I)V", this, &__p0);
		}

		static Delegate GetBc_Ljava_lang_String_Handler ()
		{
			if (cb_setPayload_Ljava_lang_String_ == null)
				cb_setPayload_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPayload_Ljava_lang_String_);
			return cb_setPayload_Ljava_lang_String_;
		}

		static void n_SetPayload_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPayload (p0);
		}

		[Register ("bc", "(Ljava/lang/String;)V", "GetBc_Ljava_lang_String_Handler")]
		public virtual unsafe void SetPayload (string p0)
		{
			// Same reference lifetime as SetAttributes(string): the local string reference lives
			// only for this one call.
			IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("bc.(Ljava/lang/String;)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetCHandler ()
		{
			if (cb_isDebug == null)
				cb_isDebug = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDebug);
			return cb_isDebug;
		}

		static bool n_IsDebug (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned C# bool goes back to Java as a JNI boolean.
			return __this.IsDebug ();
		}

		[Register ("c", "()Z", "GetCHandler")]
		public virtual unsafe bool IsDebug ()
		{
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("c.()Z", this, null);
		}

		static Delegate GetInvokeCdHandler ()
		{
			if (cb_mode == null)
				cb_mode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Mode);
			return cb_mode;
		}

		static int n_Mode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Mode ();
		}

		[Register ("cd", "()I", "GetInvokeCdHandler")]
		public virtual unsafe int Mode ()
		{
			// JNI int and C# int are both 32-bit, so the Java result is returned with no
			// conversion or range check.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("cd.()I", this, null);
		}

		static Delegate GetInvokeCd_ZHandler ()
		{
			if (cb_setMode_Z == null)
				cb_setMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetMode_Z);
			return cb_setMode_Z;
		}

		static void n_SetMode_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetMode (p0);
		}

		/// <summary>
		/// SetMode has only a bool form and a string form in this class; there is no int overload
		/// of cd to pair with the int returned by Mode.
		/// </summary>
		[Register ("cd", "(Z)V", "GetInvokeCd_ZHandler")]
		public virtual unsafe void SetMode (bool p0)
		{
			var __p0 = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cd.(Z)V", this, &__p0);
		}

		static Delegate GetInvokeCd_Ljava_lang_String_Handler ()
		{
			if (cb_setMode_Ljava_lang_String_ == null)
				cb_setMode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMode_Ljava_lang_String_);
			return cb_setMode_Ljava_lang_String_;
		}

		static void n_SetMode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMode (p0);
		}

		[Register ("cd", "(Ljava/lang/String;)V", "GetInvokeCd_Ljava_lang_String_Handler")]
		public virtual unsafe void SetMode (string p0)
		{
			IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The string overload is a separate Java method from the bool one above, even
				// though both are named cd.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("cd.(Ljava/lang/String;)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetDeHandler ()
		{
			if (cb_count == null)
				cb_count = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Count);
			return cb_count;
		}

		static int n_Count (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Count ();
		}

		[Register ("de", "()I", "GetDeHandler")]
		public virtual unsafe int Count ()
		{
			// Like Mode, the count is read from Java on every call and returned unchanged as a
			// 32-bit int.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("de.()I", this, null);
		}

		static Delegate GetDe_ZHandler ()
		{
			if (cb_setCount_Z == null)
				cb_setCount_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCount_Z);
			return cb_setCount_Z;
		}

		static void n_SetCount_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCount (p0);
		}

		/// <summary>
		/// SetCount follows the same shape as SetMode: one bool form and one string form of the
		/// Java method de.
		/// </summary>
		[Register ("de", "(Z)V", "GetDe_ZHandler")]
		public virtual unsafe void SetCount (bool p0)
		{
			var __p0 = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("de.(Z)V", this, &__p0);
		}

		static Delegate GetDe_Ljava_lang_String_Handler ()
		{
			if (cb_setCount_Ljava_lang_String_ == null)
				cb_setCount_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCount_Ljava_lang_String_);
			return cb_setCount_Ljava_lang_String_;
		}

		static void n_SetCount_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCount (p0);
		}

		[Register ("de", "(Ljava/lang/String;)V", "GetDe_Ljava_lang_String_Handler")]
		public virtual unsafe void SetCount (string p0)
		{
			IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The local string reference is deleted in the finally block, whatever the Java
				// method does with the value.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("de.(Ljava/lang/String;)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetEfHandler ()
		{
			if (cb_isSampled == null)
				cb_isSampled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSampled);
			return cb_isSampled;
		}

		static bool n_IsSampled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSampled ();
		}

		[Register ("ef", "()Z", "GetEfHandler")]
		public virtual unsafe bool IsSampled ()
		{
			// The Java boolean result is returned directly; no state is kept here between calls.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("ef.()Z", this, null);
		}

		static Delegate GetEf_ZHandler ()
		{
			if (cb_setSampled_Z == null)
				cb_setSampled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSampled_Z);
			return cb_setSampled_Z;
		}

		static void n_SetSampled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSampled (p0);
		}

		[Register ("ef", "(Z)V", "GetEf_ZHandler")]
		public virtual unsafe void SetSampled (bool p0)
		{
			var __p0 = new JniArgumentValue (p0);
			// Goes through virtual dispatch unless this object is a managed subclass, in which
			// case this class's Java method is called directly.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("ef.(Z)V", this, &__p0);
		}

		static Delegate GetEf_Ljava_lang_String_Handler ()
		{
			if (cb_setSampled_Ljava_lang_String_ == null)
				cb_setSampled_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSampled_Ljava_lang_String_);
			return cb_setSampled_Ljava_lang_String_;
		}

		static void n_SetSampled_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSampled (p0);
		}

		[Register ("ef", "(Ljava/lang/String;)V", "GetEf_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSampled (string p0)
		{
			IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Passes the text to the string form of ef, which is distinct from the bool form
				// above.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("ef.(Ljava/lang/String;)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetFgHandler ()
		{
			if (cb_isPaused == null)
				cb_isPaused = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPaused);
			return cb_isPaused;
		}

		static bool n_IsPaused (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPaused ();
		}

		[Register ("fg", "()Z", "GetFgHandler")]
		public virtual unsafe bool IsPaused ()
		{
			// IsPaused pairs with a single string setter; no bool form of fg is bound in this
			// class.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("fg.()Z", this, null);
		}

		static Delegate GetFg_Ljava_lang_String_Handler ()
		{
			if (cb_setPaused_Ljava_lang_String_ == null)
				cb_setPaused_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPaused_Ljava_lang_String_);
			return cb_setPaused_Ljava_lang_String_;
		}

		static void n_SetPaused_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The converted managed string is handed to SetPaused, which may be overridden by a
			// subclass.
			__this.SetPaused (p0);
		}

		[Register ("fg", "(Ljava/lang/String;)V", "GetFg_Ljava_lang_String_Handler")]
		public virtual unsafe void SetPaused (string p0)
		{
			IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("fg.(Ljava/lang/String;)V", this, __args);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate GetGhHandler ()
		{
			if (cb_tag == null)
				cb_tag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Tag);
			return cb_tag;
		}

		static IntPtr n_Tag (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString gives Java a new local reference holding a copy of the managed string
			// returned by Tag.
			return JNIEnv.NewString (__this.Tag ());
		}

		[Register ("gh", "()Ljava/lang/String;", "GetGhHandler")]
		public virtual unsafe string Tag ()
		{
			// GetString copies the Java string and, with TransferLocalRef, deletes the local
			// reference afterwards; the other string getters below work the same way.
			return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("gh.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetHiHandler ()
		{
			if (cb_name == null)
				cb_name = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Name);
			return cb_name;
		}

		static IntPtr n_Name (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name ());
		}

		[Register ("hi", "()Ljava/lang/String;", "GetHiHandler")]
		public virtual unsafe string Name ()
		{
			// The text is returned as Java supplies it; no parsing or caching happens on the
			// managed side.
			return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("hi.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetIjHandler ()
		{
			if (cb_region == null)
				cb_region = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Region);
			return cb_region;
		}

		static IntPtr n_Region (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned string is copied into a fresh Java string for each call from Java.
			return JNIEnv.NewString (__this.Region ());
		}

		[Register ("ij", "()Ljava/lang/String;", "GetIjHandler")]
		public virtual unsafe string Region ()
		{
			return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("ij.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetIkHandler ()
		{
			if (cb_token == null)
				cb_token = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Token);
			return cb_token;
		}

		static IntPtr n_Token (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Token ());
		}

		[Register ("ik", "()Ljava/lang/String;", "GetIkHandler")]
		public virtual unsafe string Token ()
		{
			// Each call crosses into Java again, so a value changed on the Java side is seen on
			// the next call.
			return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("ik.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetKlHandler ()
		{
			if (cb_version == null)
				cb_version = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Version);
			return cb_version;
		}

		static IntPtr n_Version (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Version ());
		}

		[Register ("kl", "()Ljava/lang/String;", "GetKlHandler")]
		public virtual unsafe string Version ()
		{
			// The version text is passed through untouched; any comparison or parsing is left to
			// callers.
			return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("kl.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetLmHandler ()
		{
			if (cb_label == null)
				cb_label = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Label);
			return cb_label;
		}

		static IntPtr n_Label (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Events.EventCollector __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Events.EventCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returned to Java as a local reference, which the JVM releases when this native
			// call's frame ends.
			return JNIEnv.NewString (__this.Label ());
		}

		[Register ("lm", "()Ljava/lang/String;", "GetLmHandler")]
		public virtual unsafe string Label ()
		{
			// Last of the string getters: it makes one Java call and copies the result, with the
			// same reference handling as Tag.
			return Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("lm.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
