/*
 * Wraps two Java classes so .NET code can use them: DataShare, which extends DataShareStub, and
 * DownloadActivity, which is an Android Activity. Each wrapper method turns its .NET arguments
 * into JNI values, calls the Java method through the class's static _members table by name and
 * signature, turns the result back, and frees any local references it made in a finally block.
 * DataShare's overridable methods (Bind, Execute, GetBinderByType, OnAction) also have static n_
 * callbacks and lazily cached delegates, so Java can call back into managed overrides. Its static
 * methods go straight to Java statics. DownloadActivity's lifecycle methods are sealed and call
 * the Java implementation directly.
 */
using System;
using System.Text;
using Android.App;
using Android.Runtime;
using Java.Interop;
namespace CN.Jpush.Android.Service
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']"
	[global::Android.Runtime.Register ("cn/jpush/android/service/DataShare", DoNotGenerateAcw=true)]
	public class DataShare : global::CN.Jiguang.Android.DataShareStub {

		/// <summary>
		/// Per-class JNI lookup table keyed by the Java class name. Every Java call in DataShare
		/// goes through it, and class_ref and ThresholdClass read the Java class handle from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/jpush/android/service/DataShare", typeof (DataShare));

		/// <summary>
		/// Gives the runtime this class's table instead of the one inherited from DataShareStub, so
		/// member lookups resolve against cn/jpush/android/service/DataShare.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Hides the base class_ref with `new`, so code that names DataShare.class_ref gets this
		/// Java class's handle rather than the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this Java class and its managed type to the
		/// binding runtime, which uses them when it handles instances of this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer value says
		/// whether the wrapper takes over the passed reference.
		/// </summary>
		protected DataShare (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/constructor[@name='DataShare' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DataShare () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the no-argument Java constructor. It is used both to create and to
			// initialise the instance.
			const string __id = "()V";

			// A nonzero Handle means the Java object already exists, for example when a
			// Java-created instance is being wrapped, so no second Java object is built.
			if (Handle != IntPtr.Zero)
				return;

			// The Java object is allocated for GetType(), so a managed subclass gets its own Java
			// counterpart. The handle must be set on this wrapper before FinishCreateInstance runs
			// the Java constructor against `this`.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Calls the Java static isBinding on every read. No value is cached on the managed side.
		/// </summary>
		public static bool IsBinding {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/method[@name='isBinding' and count(parameter)=0]"
			[Register ("isBinding", "()Z", "")]
			get {
				unsafe {
				  var __rm = _members.StaticMethods.InvokeBooleanMethod ("isBinding.()Z", null);
				  return __rm;
				}
			}
		}

		/// <summary>
		/// Cached callback delegate for bind. It stays null until the handler getter is first asked
		/// for it.
		/// </summary>
		static Delegate cb_bind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of Bind's Register attribute. The first call wraps n_Bind in
		/// a delegate and stores it, and later calls return the stored one.
		/// </summary>
		static Delegate GetBind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_Handler ()
		{
			if (cb_bind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_ == null)
				cb_bind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Bind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_);
			return cb_bind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java calls bind. It looks up the managed peer for native__this and
		/// converts the arguments without taking ownership, because the JNI caller still owns those
		/// references. It then calls Bind, so a managed override runs if one exists.
		/// </summary>
		static IntPtr n_Bind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::CN.Jpush.Android.Service.DataShare __this = global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Service.DataShare> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::CN.Jiguang.Android.IDataShare? p0 = global::Java.Lang.Object.GetObject<global::CN.Jiguang.Android.IDataShare> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The returned .NET string becomes a new Java string reference, which is handed back
			// to the Java caller as the return value.
			IntPtr __ret = JNIEnv.NewString (__this.Bind (p0!, p1));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='cn.jiguang.android.IDataShare'] and parameter[2][@type='java.lang.String']]"
		[Register ("bind", "(Lcn/jiguang/android/IDataShare;Ljava/lang/String;)Ljava/lang/String;", "GetBind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_Handler")]
		public override unsafe string Bind (global::CN.Jiguang.Android.IDataShare p0, string p1)
		{
			// The Java copy of p1 is made before the try, so the finally block can always delete
			// it, even if the Java call throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			string? __ret;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null p0 is passed to Java as a null reference (IntPtr.Zero) instead of
				// dereferencing it.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// The lookup key is the Java method name, a dot, then its JNI signature. The call
				// is dispatched virtually on this instance.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("bind.(Lcn/jiguang/android/IDataShare;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				// TransferLocalRef lets the conversion consume the returned local reference, so it
				// is released once the .NET string is built.
				__ret = JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
			// Only p0's raw handle was passed to Java, so p0 is kept reachable until the call has
			// returned.
			GC.KeepAlive (p0);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for execute, filled on first request.
		/// </summary>
		static Delegate cb_execute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named in Execute's Register attribute. The delegate type has five IntPtr
		/// parameters and an IntPtr return.
		/// </summary>
		static Delegate GetExecute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Handler ()
		{
			if (cb_execute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ == null)
				cb_execute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Execute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_);
			return cb_execute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Java-to-managed path for execute: it converts both strings and the Bundle, then runs the
		/// managed Execute.
		/// </summary>
		static IntPtr n_Execute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::CN.Jpush.Android.Service.DataShare __this = global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Service.DataShare> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle? p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p2, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the returned Bundle into a local JNI reference for the Java
			// caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute (p0!, p1!, p2!));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/method[@name='execute' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.os.Bundle']]"
		[Register ("execute", "(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;)Landroid/os/Bundle;", "GetExecute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Handler")]
		public override unsafe global::Android.OS.Bundle Execute (string p0, string p1, global::Android.OS.Bundle p2)
		{
			// Two Java strings are created here, and both are deleted in the finally block whether
			// or not the call succeeds.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			global::Android.OS.Bundle? __ret;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// A null Bundle is passed as a null reference.
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("execute.(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;)Landroid/os/Bundle;", this, __args);
				// Wraps the returned Java Bundle and takes over its local reference.
				__ret = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
			// Keeps p2 alive past the Java call, because only its handle went across.
			GC.KeepAlive (p2);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for getBinderByType.
		/// </summary>
		static Delegate cb_getBinderByType_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter named in GetBinderByType's Register attribute. It builds the delegate
		/// once and then reuses it.
		/// </summary>
		static Delegate GetGetBinderByType_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getBinderByType_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getBinderByType_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBinderByType_Ljava_lang_String_Ljava_lang_String_);
			return cb_getBinderByType_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for getBinderByType. It returns a local reference to whatever
		/// IBinder the managed override produces.
		/// </summary>
		static IntPtr n_GetBinderByType_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::CN.Jpush.Android.Service.DataShare __this = global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Service.DataShare> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetBinderByType (p0!, p1!));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/method[@name='getBinderByType' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getBinderByType", "(Ljava/lang/String;Ljava/lang/String;)Landroid/os/IBinder;", "GetGetBinderByType_Ljava_lang_String_Ljava_lang_String_Handler")]
		public override unsafe global::Android.OS.IBinder GetBinderByType (string p0, string p1)
		{
			// Both Java strings are released in the finally block, which runs after the result
			// below has been wrapped and returned.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBinderByType.(Ljava/lang/String;Ljava/lang/String;)Landroid/os/IBinder;", this, __args);
				// The returned reference is wrapped as the IBinder interface, and the wrapper
				// takes ownership of the local reference.
				global::Android.OS.IBinder? __ret = global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getInstance", "(Ljava/lang/String;)Lcn/jiguang/android/IDataShare;", "")]
		public static unsafe global::CN.Jiguang.Android.IDataShare? GetInstance (string p0)
		{
			// GetInstance is static and not overridable, so its Register attribute names no
			// handler and it has no n_ callback.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getInstance.(Ljava/lang/String;)Lcn/jiguang/android/IDataShare;", __args);
				// Wraps the Java result as IDataShare. The result is declared nullable, so callers
				// must handle a null return.
				global::CN.Jiguang.Android.IDataShare? __ret = global::Java.Lang.Object.GetObject<global::CN.Jiguang.Android.IDataShare> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/method[@name='init' and count(parameter)=2 and parameter[1][@type='cn.jiguang.android.IDataShare'] and parameter[2][@type='java.lang.String']]"
		[Register ("init", "(Lcn/jiguang/android/IDataShare;Ljava/lang/String;)V", "")]
		public static unsafe void Init (global::CN.Jiguang.Android.IDataShare p0, string p1)
		{
			// Init calls a static Java method, so no instance is involved. p1's Java copy is
			// deleted in the finally block.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null p0 is passed as a null reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod ("init.(Lcn/jiguang/android/IDataShare;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// Here KeepAlive sits in the finally block, so p0 stays reachable until the static
				// call ends, even if it throws.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for onAction.
		/// </summary>
		static Delegate cb_onAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// onAction returns void, so the delegate is an Action with five IntPtr parameters instead
		/// of a Func.
		/// </summary>
		static Delegate GetOnAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Handler ()
		{
			if (cb_onAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ == null)
				cb_onAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_);
			return cb_onAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Java-to-managed path for onAction. It converts the two strings and the Bundle and runs
		/// the managed OnAction, with nothing to return to Java.
		/// </summary>
		static void n_OnAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::CN.Jpush.Android.Service.DataShare __this = global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Service.DataShare> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle? p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnAction (p0!, p1!, p2!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/method[@name='onAction' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.os.Bundle']]"
		[Register ("onAction", "(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;)V", "GetOnAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Handler")]
		public override unsafe void OnAction (string p0, string p1, global::Android.OS.Bundle p2)
		{
			// Both Java strings are deleted in the finally block, and p2 is kept alive there until
			// the call ends.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onAction.(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DataShare']/method[@name='setBinding' and count(parameter)=0]"
		[Register ("setBinding", "()V", "")]
		public static unsafe void SetBinding ()
		{
			// Calls the Java static setBinding with no arguments, so a null argument pointer is
			// passed.
			_members.StaticMethods.InvokeVoidMethod ("setBinding.()V", null);
		}

	}

}


namespace CN.Jpush.Android.Service
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DownloadActivity']"
	[Register ("cn/jpush/android/service/DownloadActivity", DoNotGenerateAcw=true)]
	public class DownloadActivity : global::Android.App.Activity {

		/// <summary>
		/// Lookup table for cn/jpush/android/service/DownloadActivity. All lifecycle calls below go
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/jpush/android/service/DownloadActivity", typeof (DownloadActivity));

		/// <summary>
		/// Gives the runtime this class's table in place of the one inherited from Activity.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java DownloadActivity, with ownership set by the
		/// transfer argument.
		/// </summary>
		protected DownloadActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DownloadActivity']/constructor[@name='DownloadActivity' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DownloadActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature of the no-argument Java constructor.
			const string __id = "()V";

			// Skips creation when a Java object is already attached, for example when Android
			// itself created the activity.
			if (Handle != IntPtr.Zero)
				return;

			// Creates the Java object for the runtime type, attaches its handle, and then runs the
			// Java constructor, in that order.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DownloadActivity']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("onCreate", "(Landroid/os/Bundle;)V", "")]
		protected sealed override unsafe void OnCreate (global::Android.OS.Bundle? p0)
		{
			// The method is sealed and calls the Java onCreate nonvirtually, so DownloadActivity's
			// own Java implementation runs and managed subclasses cannot replace it.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null saved-state Bundle, as on a first launch, is passed to Java as a null
				// reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onCreate.(Landroid/os/Bundle;)V", this, __args);
			} finally {
				// Keeps the Bundle reachable until the Java onCreate has returned.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DownloadActivity']/method[@name='onNewIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("onNewIntent", "(Landroid/content/Intent;)V", "")]
		protected sealed override unsafe void OnNewIntent (global::Android.Content.Intent? p0)
		{
			// Same nonvirtual pattern for onNewIntent. A null Intent becomes a null reference, and
			// the Intent is kept alive until the call ends.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onNewIntent.(Landroid/content/Intent;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DownloadActivity']/method[@name='onRestart' and count(parameter)=0]"
		[Register ("onRestart", "()V", "")]
		protected sealed override unsafe void OnRestart ()
		{
			// Lifecycle call with no arguments, so a null argument pointer is passed and nothing
			// needs to be kept alive.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onRestart.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DownloadActivity']/method[@name='onResume' and count(parameter)=0]"
		[Register ("onResume", "()V", "")]
		protected sealed override unsafe void OnResume ()
		{
			// Calls DownloadActivity's Java onResume directly, bypassing virtual dispatch.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onResume.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.service']/class[@name='DownloadActivity']/method[@name='onStart' and count(parameter)=0]"
		[Register ("onStart", "()V", "")]
		protected sealed override unsafe void OnStart ()
		{
			// Calls DownloadActivity's Java onStart directly, bypassing virtual dispatch.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onStart.()V", this, null);
		}

	}
}
