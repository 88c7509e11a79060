/*
 * Exposes the Java class cn/jpush/android/local/JPushConstants to managed code, reaching its
 * fields and static methods through the shared _members table with "name.typeCode" or
 * "name.signature" keys. Java compile-time constants are mirrored as C# const values, which the C#
 * compiler copies into calling code, so they do not follow later changes on the Java side. The
 * other static fields are properties whose every get and set crosses JNI and reads or writes live
 * Java state. Static methods pack their arguments into a stack array, call through StaticMethods
 * and convert the result. In finally they release any string references they created and keep
 * argument peers alive.
 */
using System;

#pragma warning disable 1591

namespace CN.Jpush.Android.Local
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']"
	[global::Android.Runtime.Register ("cn/jpush/android/local/JPushConstants", DoNotGenerateAcw=true)]
	public class JPushConstants : global::Java.Lang.Object {
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='BUILD_ID']"
		[global::Android.Runtime.Register ("BUILD_ID")]
		public static int BuildId {
			get {
				const string __id = "BUILD_ID.I";
			// Read on every access and never cached, so it returns the Java field's current value.
			int __ret = _members.StaticFields.GetInt32Value (__id);
			return __ret;
			}
			set {
				const string __id = "BUILD_ID.I";

				try {
					// Writes the Java static field directly; Java code reading the field
					// afterwards sees this value.
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='ENCODING_UTF_8']"
		[global::Android.Runtime.Register ("ENCODING_UTF_8")]
		public const string EncodingUtf8 = (string) "UTF-8";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='FORE_GROUND']"
		[global::Android.Runtime.Register ("FORE_GROUND")]
		public const int ForeGround = (int) 0;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='FORE_GROUND_NO']"
		[global::Android.Runtime.Register ("FORE_GROUND_NO")]
		public const int ForeGroundNo = (int) 1;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='FORE_GROUND_UNKNOWN']"
		[global::Android.Runtime.Register ("FORE_GROUND_UNKNOWN")]
		public const int ForeGroundUnknown = (int) -1;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='HTTPS_PRE']"
		[global::Android.Runtime.Register ("HTTPS_PRE")]
		public const string HttpsPre = (string) "https://";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='HTTP_PRE']"
		[global::Android.Runtime.Register ("HTTP_PRE")]
		public const string HttpPre = (string) "http://";
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='IG']"
		[global::Android.Runtime.Register ("IG")]
		public const bool Ig = (bool) false;
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='SDK_NAME']"
		[global::Android.Runtime.Register ("SDK_NAME")]
		public static string SdkName {
			get {
				// Object-typed field, so the key ends with the full type descriptor, including its
				// semicolon.
				const string __id = "SDK_NAME.Ljava/lang/String;";
			// GetObjectValue yields a local reference to the Java string held in the field.
			var __v = _members.StaticFields.GetObjectValue (__id);
			// GetString converts the reference to a managed string and, under TransferLocalRef,
			// releases the local reference.
			return global::Android.Runtime.JNIEnv.GetString (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "SDK_NAME.Ljava/lang/String;";
				// A new Java string for value, held as a local reference only for the duration of
				// the write.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);

				try {
					// Once set, the static field holds its own reference to the string, so the
					// local one is no longer needed.
					_members.StaticFields.SetValue (__id, new Java.Interop.JniObjectReference (native_value));
				} finally {
					// Freed even when the write throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='SDK_TYPE']"
		[global::Android.Runtime.Register ("SDK_TYPE")]
		public const string SdkType = (string) "JPUSH";

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='SDK_VERSION_CODE']"
		[global::Android.Runtime.Register ("SDK_VERSION_CODE")]
		public static int SdkVersionCode {
			get {
				const string __id = "SDK_VERSION_CODE.I";
			// Same int-field read as BuildId, under a different key.
			int __ret = _members.StaticFields.GetInt32Value (__id);
			return __ret;
			}
			set {
				const string __id = "SDK_VERSION_CODE.I";

				try {
					// The value is stored as a Java int; there is no reference to release.
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='SDK_VERSION_NAME']"
		[global::Android.Runtime.Register ("SDK_VERSION_NAME")]
		public static string SdkVersionName {
			get {
				const string __id = "SDK_VERSION_NAME.Ljava/lang/String;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			// Same string conversion as SdkName: the local reference is taken over and released by
			// GetString.
			return global::Android.Runtime.JNIEnv.GetString (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "SDK_VERSION_NAME.Ljava/lang/String;";
				// Deleted in finally after the field stores it, as in SdkName's setter.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);

				try {
					_members.StaticFields.SetValue (__id, new Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='SUPPORT_DY']"
		[global::Android.Runtime.Register ("SUPPORT_DY")]
		public static bool SupportDy {
			get {
				// Z is the JNI code for boolean, and it must agree with GetBooleanValue.
				const string __id = "SUPPORT_DY.Z";
			bool __ret = _members.StaticFields.GetBooleanValue (__id);
			return __ret;
			}
			set {
				const string __id = "SUPPORT_DY.Z";

				try {
					// Writes a live Java boolean that any Java code reading SUPPORT_DY will see.
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='THIRD_ENABLE']"
		[global::Android.Runtime.Register ("THIRD_ENABLE")]
		public static bool ThirdEnable {
			get {
				const string __id = "THIRD_ENABLE.Z";
			// Boolean field read live on each access, like SupportDy.
			bool __ret = _members.StaticFields.GetBooleanValue (__id);
			return __ret;
			}
			set {
				const string __id = "THIRD_ENABLE.Z";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='isForeGround']"
		[global::Android.Runtime.Register ("isForeGround")]
		public static int IsForeGround {
			get {
				const string __id = "isForeGround.I";
			// Unlike the const int values above, this is a mutable Java field and can change
			// between reads.
			int __ret = _members.StaticFields.GetInt32Value (__id);
			return __ret;
			}
			set {
				const string __id = "isForeGround.I";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}
		
		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/field[@name='mApplicationContext']"
		[global::Android.Runtime.Register ("mApplicationContext")]
		public static global::Android.Content.Context MApplicationContext {
			get {
				const string __id = "mApplicationContext.Landroid/content/Context;";
			// Returns a local reference to the Context stored in the Java static field.
			var __v = _members.StaticFields.GetObjectValue (__id);
			// GetObject with TransferLocalRef gives back either the existing managed peer for that
			// Java Context or a new wrapper that owns the reference.
			return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mApplicationContext.Landroid/content/Context;";
				// Makes a new local reference to value's Java object. It is deleted in finally
				// once the field holds its own reference.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);

				try {
					_members.StaticFields.SetValue (__id, new Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		
		/// <summary>
		/// Hides the base class_ref with this class's JNI class handle, resolved through _members.
		/// </summary>
		internal static new System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Makes member lookups from Java.Lang.Object use this class's table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.IntPtr ThresholdClass {
			// Returns the same class handle as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Caches the class reference and the field and method IDs resolved from the keys in this
		/// class; every static member goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cn/jpush/android/local/JPushConstants", typeof (JPushConstants));
		
		/// <summary>
		/// Wraps an existing Java instance; transfer decides whether the wrapper takes over that
		/// reference.
		/// </summary>
		protected JPushConstants (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/constructor[@name='JPushConstants' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe JPushConstants ()
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the Java object was created first and this managed
			// peer was activated for it; no second Java object is made then.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed so that a managed subclass gets an instance of its own Java
				// class rather than plain JPushConstants.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle must be set before FinishCreateInstance, which runs the Java
				// no-argument constructor on this object.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='isTcpConnected' and count(parameter)=0]"
		public static unsafe bool TcpConnected {
			[global::Android.Runtime.Register ("isTcpConnected", "()Z", "")]
			get {
				// Not a field: each read calls the static Java method isTcpConnected.
				const string __id = "isTcpConnected.()Z";

				try {
					// A static call takes no instance handle; null means no arguments.
					var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
					return __rm;
				} finally {
				}
			}
			
			[global::Android.Runtime.Register ("setTcpConnected", "(Z)V", "")]
			set {
				// Each write calls setTcpConnected with the single boolean.
				const string __id = "setTcpConnected.(Z)V";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// The boolean is passed by value, so the finally block has nothing to release.
					__args [0] = new global::Java.Interop.JniArgumentValue (value);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
				}
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='canGetLbsInBackGround' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("canGetLbsInBackGround", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool CanGetLbsInBackGround (global::Android.Content.Context p0)
		{
			// Static call: only the argument array is sent, with no instance handle.
			const string __id = "canGetLbsInBackGround.(Landroid/content/Context;)Z";
			
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The Java boolean comes back as a C# bool, with no reference to release.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='changeForegroudStat' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("changeForegroudStat", "(Landroid/content/Context;Z)V", "")]
		public static unsafe void ChangeForegroudStat (global::Android.Content.Context p0, bool p1)
		{
			const string __id = "changeForegroudStat.(Landroid/content/Context;Z)V";
			
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A Context reference and a boolean passed by value, in signature order.
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps p0 reachable until the call returns; p1 needs nothing.
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='getAppContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getAppContext", "(Landroid/content/Context;)Landroid/content/Context;", "")]
		public static unsafe global::Android.Content.Context GetAppContext (global::Android.Content.Context p0)
		{
			const string __id = "getAppContext.(Landroid/content/Context;)Landroid/content/Context;";
			
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The result is a Java Context reference that the next line takes over.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The result may be an existing managed peer for that Context rather than a new
				// wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='getMessageReceiverClass' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getMessageReceiverClass", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetMessageReceiverClass (global::Android.Content.Context p0)
		{
			const string __id = "getMessageReceiverClass.(Landroid/content/Context;)Ljava/lang/String;";
			
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The Java string result becomes a managed string, and the conversion releases its
				// local reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='getPushMessageReceiver' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getPushMessageReceiver", "(Landroid/content/Context;)Lcn/jpush/android/service/JPushMessageReceiver;", "")]
		public static unsafe global::CN.Jpush.Android.Service.JPushMessageReceiver GetPushMessageReceiver (global::Android.Content.Context p0)
		{
			const string __id = "getPushMessageReceiver.(Landroid/content/Context;)Lcn/jpush/android/service/JPushMessageReceiver;";
			
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wrapped as the declared JPushMessageReceiver peer type, taking ownership of the
				// returned reference.
				return global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Service.JPushMessageReceiver> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='init' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("init", "(Landroid/content/Context;)V", "")]
		public static unsafe void Init (global::Android.Content.Context p0)
		{
			const string __id = "init.(Landroid/content/Context;)V";
			
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Nothing is returned. A Java exception reaches the caller after the finally block
				// has kept p0 alive.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='isAndroidQ' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("isAndroidQ", "(Landroid/content/Context;ZLjava/lang/String;)Z", "")]
		public static unsafe bool IsAndroidQ (global::Android.Content.Context p0, bool p1, string p2)
		{
			const string __id = "isAndroidQ.(Landroid/content/Context;ZLjava/lang/String;)Z";
			// p2 is the only argument that needs a new Java string; it is deleted in finally,
			// while p0 is only kept alive.
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The boolean sits between the two references, matching the Z in the signature.
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='isSameProcessWithJCommonService' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isSameProcessWithJCommonService", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsSameProcessWithJCommonService (global::Android.Content.Context p0)
		{
			const string __id = "isSameProcessWithJCommonService.(Landroid/content/Context;)Z";
			
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the Java boolean result directly.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushConstants']/method[@name='testAndroidQ' and count(parameter)=0]"
		[global::Android.Runtime.Register ("testAndroidQ", "()V", "")]
		public static unsafe void TestAndroidQ ()
		{
			const string __id = "testAndroidQ.()V";
			
			try {
				// No parameters, so null is passed instead of an argument array.
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}
		
	}
}
