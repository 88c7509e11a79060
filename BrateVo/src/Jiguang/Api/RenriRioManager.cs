/*
 * Exposes a Java class's no-argument constructor and its static methods to managed code through
 * JNI. Each static wrapper follows the same path: it turns managed arguments into JNI values,
 * calls the Java method by its "name.signature" key through the shared `_members` cache, and wraps
 * any object result as a managed peer. Arguments become JNI values in one of two ways: strings and
 * arrays are copied into new Java local references, and existing objects are passed by handle
 * through `HandleOf`. In a `finally` block each wrapper then deletes the local references it
 * created and keeps its managed arguments alive until the Java call has returned. `_members` is
 * the only state the members share, and nothing here enforces an order of calls.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace CN.Jiguang.Api
{
	[global::Android.Runtime.Register ("cn/jiguang/api/RenriRioManager", DoNotGenerateAcw = true)]
	public class RenriRioManager : Java.Lang.Object
	{
		/// <summary>
		/// All invocations below look up their Java method through this cache using the exact JNI
		/// signature string, so a key that does not match the Java method fails only when that
		/// member is first called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/jiguang/api/RenriRioManager", typeof (RenriRioManager));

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

		/// <summary>
		/// Used when wrapping an existing Java object; `transfer` says whether this wrapper takes
		/// over the given reference or leaves it with the caller.
		/// </summary>
		protected RenriRioManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe RenriRioManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "()V";
			// A non-zero Handle means a Java object already backs this instance, so creating
			// another here would give it a second Java peer.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass get its own Java peer class rather than a
			// plain RenriRioManager.
			var reference = _members.InstanceMethods.StartCreateInstance (signature, GetType (), null);
			// The wrapper takes ownership of the local reference from `StartCreateInstance`, so
			// nothing in this constructor deletes it.
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor only after the handle is registered, so the Java object
			// and its managed peer are linked before any constructor code executes.
			_members.InstanceMethods.FinishCreateInstance (signature, this, null);
		}

		/// <summary>
		/// A static getter and setter pair, so the flag belongs to the Java class as a whole, not
		/// to any instance.
		/// </summary>
		public static unsafe bool DebugMode {
			[global::Android.Runtime.Register ("getDebugMode", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("getDebugMode.()Z", null);
			}
			[global::Android.Runtime.Register ("setDebugMode", "(Z)V", "")]
			set {
				// The argument buffer lives on the stack only for the duration of the call, which
				// avoids a heap allocation per set.
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (value);
				_members.StaticMethods.InvokeVoidMethod ("setDebugMode.(Z)V", args);
			}
		}

		public static unsafe bool IsInternal {
			[global::Android.Runtime.Register ("isInternal", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isInternal.()Z", null);
			}
		}

		public static unsafe bool IsTestEnv {
			[global::Android.Runtime.Register ("isTestEnv", "()Z", "")]
			get {
				return _members.StaticMethods.InvokeBooleanMethod ("isTestEnv.()Z", null);
			}
		}

		/// <summary>
		/// Maps a null wrapper to `IntPtr.Zero`, which Java receives as null, so optional object
		/// arguments need no separate null check in each wrapper.
		/// </summary>
		static IntPtr HandleOf (Java.Lang.Object value)
		{
			return value == null ? IntPtr.Zero : value.Handle;
		}

		[global::Android.Runtime.Register ("addDispatchAction", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void AddDispatchAction (string p0, string p1)
		{
			// Each string is copied into a new Java string local reference; both are deleted in
			// `finally` so repeated calls do not fill the thread's local reference table, even
			// when the Java call throws.
			IntPtr nativeP0 = JNIEnv.NewString (p0);
			IntPtr nativeP1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (nativeP0);
				args [1] = new JniArgumentValue (nativeP1);
				_members.StaticMethods.InvokeVoidMethod ("addDispatchAction.(Ljava/lang/String;Ljava/lang/String;)V", args);
			} finally {
				JNIEnv.DeleteLocalRef (nativeP0);
				JNIEnv.DeleteLocalRef (nativeP1);
			}
		}

		[global::Android.Runtime.Register ("changeLiveStatus", "(Z)V", "")]
		public static unsafe void ChangeLiveStatus (bool p0)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue [1];
			args [0] = new JniArgumentValue (p0);
			_members.StaticMethods.InvokeVoidMethod ("changeLiveStatus.(Z)V", args);
		}

		[global::Android.Runtime.Register ("getAppContext", "(Landroid/content/Context;)Landroid/content/Context;", "")]
		public static unsafe Context GetAppContext (Context p0)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (HandleOf (p0));
				var result = _members.StaticMethods.InvokeObjectMethod ("getAppContext.(Landroid/content/Context;)Landroid/content/Context;", args);
				// `GetObject` takes over the returned local reference and returns an existing or
				// new managed `Context` peer; a Java null result yields null.
				return Java.Lang.Object.GetObject<Context> (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// `p0` appears in the call only as a raw handle, so without this the GC could
				// collect the wrapper and release its Java reference before the call finishes.
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("getConnectionState", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool GetConnectionState (Context p0)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (HandleOf (p0));
				return _members.StaticMethods.InvokeBooleanMethod ("getConnectionState.(Landroid/content/Context;)Z", args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("init", "(Landroid/content/Context;)V", "")]
		public static unsafe void Init (Context p0)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (HandleOf (p0));
				_members.StaticMethods.InvokeVoidMethod ("init.(Landroid/content/Context;)V", args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("initCrashHandler", "(Landroid/content/Context;)V", "")]
		public static unsafe void InitCrashHandler (Context p0)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (HandleOf (p0));
				_members.StaticMethods.InvokeVoidMethod ("initCrashHandler.(Landroid/content/Context;)V", args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// The entries in `args` must follow the signature's order exactly (`Context`, `String`,
		/// `int`, `boolean`, `String`, `Bundle`, `Object[]`), because JNI matches arguments by
		/// position, not by type.
		/// </summary>
		[global::Android.Runtime.Register ("onEvent", "(Landroid/content/Context;Ljava/lang/String;IZLjava/lang/String;Landroid/os/Bundle;[Ljava/lang/Object;)Ljava/lang/Object;", "")]
		public static unsafe Java.Lang.Object OnEvent (Context p0, string p1, int p2, bool p3, string p4, Bundle p5, params Java.Lang.Object[] p6)
		{
			IntPtr nativeP1 = JNIEnv.NewString (p1);
			IntPtr nativeP4 = JNIEnv.NewString (p4);
			// Builds a Java `Object[]` holding the handle of each element of `p6`.
			IntPtr nativeP6 = JNIEnv.NewArray<Java.Lang.Object> (p6);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [7];
				args [0] = new JniArgumentValue (HandleOf (p0));
				args [1] = new JniArgumentValue (nativeP1);
				args [2] = new JniArgumentValue (p2);
				args [3] = new JniArgumentValue (p3);
				args [4] = new JniArgumentValue (nativeP4);
				args [5] = new JniArgumentValue (HandleOf (p5));
				args [6] = new JniArgumentValue (nativeP6);
				var result = _members.StaticMethods.InvokeObjectMethod ("onEvent.(Landroid/content/Context;Ljava/lang/String;IZLjava/lang/String;Landroid/os/Bundle;[Ljava/lang/Object;)Ljava/lang/Object;", args);
				return Java.Lang.Object.GetObject<Java.Lang.Object> (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (nativeP1);
				JNIEnv.DeleteLocalRef (nativeP4);
				// The copy-back makes any element the Java side replaced visible in `p6`. For
				// example, a call with no trailing arguments gets an empty `params` array, so a
				// zero-length Java array is created, passed, copied back with no effect, and
				// deleted. Only a null `p6` skips this step.
				if (p6 != null) {
					JNIEnv.CopyArray<Java.Lang.Object> (nativeP6, p6);
					JNIEnv.DeleteLocalRef (nativeP6);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p5);
				// Keeps the array and its elements alive until after the copy-back, since Java
				// held only their handles during the call.
				GC.KeepAlive (p6);
			}
		}

		/// <summary>
		/// Same flow as the seven-argument overload without the `boolean`, so `args` has six
		/// entries and the string and array indices shift down by one.
		/// </summary>
		[global::Android.Runtime.Register ("onEvent", "(Landroid/content/Context;Ljava/lang/String;ILjava/lang/String;Landroid/os/Bundle;[Ljava/lang/Object;)Ljava/lang/Object;", "")]
		public static unsafe Java.Lang.Object OnEvent (Context p0, string p1, int p2, string p3, Bundle p4, params Java.Lang.Object[] p5)
		{
			IntPtr nativeP1 = JNIEnv.NewString (p1);
			IntPtr nativeP3 = JNIEnv.NewString (p3);
			IntPtr nativeP5 = JNIEnv.NewArray<Java.Lang.Object> (p5);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [6];
				args [0] = new JniArgumentValue (HandleOf (p0));
				args [1] = new JniArgumentValue (nativeP1);
				args [2] = new JniArgumentValue (p2);
				args [3] = new JniArgumentValue (nativeP3);
				args [4] = new JniArgumentValue (HandleOf (p4));
				args [5] = new JniArgumentValue (nativeP5);
				var result = _members.StaticMethods.InvokeObjectMethod ("onEvent.(Landroid/content/Context;Ljava/lang/String;ILjava/lang/String;Landroid/os/Bundle;[Ljava/lang/Object;)Ljava/lang/Object;", args);
				return Java.Lang.Object.GetObject<Java.Lang.Object> (result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (nativeP1);
				JNIEnv.DeleteLocalRef (nativeP3);
				if (p5 != null) {
					JNIEnv.CopyArray<Java.Lang.Object> (nativeP5, p5);
					JNIEnv.DeleteLocalRef (nativeP5);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p4);
				GC.KeepAlive (p5);
			}
		}

		[global::Android.Runtime.Register ("register", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void Register (Context p0, string p1)
		{
			IntPtr nativeP1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (HandleOf (p0));
				args [1] = new JniArgumentValue (nativeP1);
				_members.StaticMethods.InvokeVoidMethod ("register.(Landroid/content/Context;Ljava/lang/String;)V", args);
			} finally {
				JNIEnv.DeleteLocalRef (nativeP1);
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("requestPermission", "(Landroid/content/Context;)V", "")]
		public static unsafe void RequestPermission (Context p0)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (HandleOf (p0));
				_members.StaticMethods.InvokeVoidMethod ("requestPermission.(Landroid/content/Context;)V", args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("setAnalysisAction", "(Lcn/jiguang/api/JAnalyticsAction;)V", "")]
		public static unsafe void SetAnalysisAction (IJAnalyticsAction p0)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				// The interface reference is cast to `Java.Lang.Object` to reach its handle, so an
				// implementation that does not derive from `Java.Lang.Object` throws
				// `InvalidCastException` here before Java is called.
				args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setAnalysisAction.(Lcn/jiguang/api/JAnalyticsAction;)V", args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("setLBSEnable", "(Landroid/content/Context;Z)V", "")]
		public static unsafe void SetLBSEnable (Context p0, bool p1)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (HandleOf (p0));
				args [1] = new JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod ("setLBSEnable.(Landroid/content/Context;Z)V", args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("setSDKConfigs", "(Landroid/content/Context;Landroid/os/Bundle;)V", "")]
		public static unsafe void SetSDKConfigs (Context p0, Bundle p1)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (HandleOf (p0));
				// A null `Bundle` passes as a Java null through `HandleOf`; both arguments are
				// kept alive because each appears only as a raw handle.
				args [1] = new JniArgumentValue (HandleOf (p1));
				_members.StaticMethods.InvokeVoidMethod ("setSDKConfigs.(Landroid/content/Context;Landroid/os/Bundle;)V", args);
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("stopCrashHandler", "(Landroid/content/Context;)V", "")]
		public static unsafe void StopCrashHandler (Context p0)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (HandleOf (p0));
				_members.StaticMethods.InvokeVoidMethod ("stopCrashHandler.(Landroid/content/Context;)V", args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("unRegister", "(Landroid/content/Context;)V", "")]
		public static unsafe void UnRegister (Context p0)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (HandleOf (p0));
				_members.StaticMethods.InvokeVoidMethod ("unRegister.(Landroid/content/Context;)V", args);
			} finally {
				GC.KeepAlive (p0);
			}
		}
	}
}
