/*
 * Exposes the Java class cn.jiguang.internal.JConstants to managed code over JNI. One static
 * table, _members, resolves that Java class and serves every accessor: properties with get and set
 * read or write the live Java static field, keyed by field name plus JNI type descriptor, and the
 * static methods are invoked by name plus signature. Members declared as C# const are fixed in
 * managed code and never call into Java when read. The time constants build on one another: Min =
 * 60 × 1000 = 60000, Hour = 60 × 60000 = 3600000, Day = 24 × 3600000 = 86400000.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace CN.Jiguang.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']"
	[global::Android.Runtime.Register ("cn/jiguang/internal/JConstants", DoNotGenerateAcw=true)]
	public class JConstants : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java class, taken from the peer type that _members resolved, so no
		/// separate class lookup is needed to get it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the shared table, so inherited Java.Lang.Object members look up fields
		/// and methods on cn/jiguang/internal/JConstants.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// binding stands for. The runtime uses them to tell an exact JConstants instance from a
		/// managed subclass when it dispatches instance calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='AES_CBC']"
		[Register ("AES_CBC")]
		public const sbyte AesCbc = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='APP_KEY']"
		[Register ("APP_KEY")]
		public static string AppKey {
			get {
				// GetObjectValue returns a fresh local reference. TransferLocalRef lets GetString
				// convert it to a managed string and then release it, so repeated reads do not
				// pile up local references.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("APP_KEY.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The managed string is copied into a new Java string held by a local reference.
				// After SetValue the Java field holds its own reference, so the local one is
				// released in finally, which also runs if SetValue throws.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("APP_KEY.Ljava/lang/String;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='AT_I']"
		[Register ("AT_I")]
		public static bool AtI {
			get {
				// The key joins the Java field name and its JNI descriptor with a dot, and Z marks
				// boolean. A descriptor that does not match the Java field's type makes the lookup
				// fail at run time.
				bool __ret = _members.StaticFields.GetBooleanValue ("AT_I.Z");
				return __ret;
			}
			set {
				try {
					// Writes straight into the Java static field, so Java code reading it
					// afterwards sees the new value.
					_members.StaticFields.SetValue ("AT_I.Z", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='DATA_PROVIDER_SUFFIX']"
		[Register ("DATA_PROVIDER_SUFFIX")]
		public const string DataProviderSuffix = (string) ".DataProvider";

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='DAY']"
		[Register ("DAY")]
		public const long Day = (long) 86400000L;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='DEBUG_MODE']"
		[Register ("DEBUG_MODE")]
		public static bool DebugMode {
			get {
				bool __ret = _members.StaticFields.GetBooleanValue ("DEBUG_MODE.Z");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("DEBUG_MODE.Z", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='DEFAULT_ALARM_DELAY']"
		[Register ("DEFAULT_ALARM_DELAY")]
		public static int DefaultAlarmDelay {
			get {
				int __ret = _members.StaticFields.GetInt32Value ("DEFAULT_ALARM_DELAY.I");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("DEFAULT_ALARM_DELAY.I", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='DEFAULT_HEARTBEAT_INTERVAL']"
		[Register ("DEFAULT_HEARTBEAT_INTERVAL")]
		public static int DefaultHeartbeatInterval {
			get {
				// Same int field pattern as DefaultAlarmDelay, keyed on its own field name.
				int __ret = _members.StaticFields.GetInt32Value ("DEFAULT_HEARTBEAT_INTERVAL.I");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("DEFAULT_HEARTBEAT_INTERVAL.I", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='ENCODING_UTF_8']"
		[Register ("ENCODING_UTF_8")]
		public const string EncodingUtf8 = (string) "UTF-8";

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='HOUR']"
		[Register ("HOUR")]
		public const long Hour = (long) 3600000L;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='INTERNAL_USE']"
		[Register ("INTERNAL_USE")]
		public static bool InternalUse {
			get {
				bool __ret = _members.StaticFields.GetBooleanValue ("INTERNAL_USE.Z");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("INTERNAL_USE.Z", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='IS_FOR_GOOGLE_PLAY_USE']"
		[Register ("IS_FOR_GOOGLE_PLAY_USE")]
		public const bool IsForGooglePlayUse = (bool) false;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='LOG_ENABLE']"
		[Register ("LOG_ENABLE")]
		public const bool LogEnable = (bool) true;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='LOG_ENABLED_LEVEL']"
		[Register ("LOG_ENABLED_LEVEL")]
		public const int LogEnabledLevel = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='LOG_FILE_ENABLE']"
		[Register ("LOG_FILE_ENABLE")]
		public const bool LogFileEnable = (bool) true;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='MIN']"
		[Register ("MIN")]
		public const long Min = (long) 60000L;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='REPORT_SUPPORT_HTTP']"
		[Register ("REPORT_SUPPORT_HTTP")]
		public const bool ReportSupportHttp = (bool) false;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='REPORT_USE_HTTPS']"
		[Register ("REPORT_USE_HTTPS")]
		public const bool ReportUseHttps = (bool) true;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='SDK_NAME']"
		[Register ("SDK_NAME")]
		public static string SdkName {
			get {
				// Same read pattern as AppKey: GetString consumes the local reference that
				// GetObjectValue returns.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("SDK_NAME.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Same write pattern as AppKey: a temporary Java string is created, stored into
				// the field and then released.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("SDK_NAME.Ljava/lang/String;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='SDK_TYPE']"
		[Register ("SDK_TYPE")]
		public const string SdkType = (string) "RenriRio";

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='SDK_VERSION_INT']"
		[Register ("SDK_VERSION_INT")]
		public static int SdkVersionInt {
			get {
				int __ret = _members.StaticFields.GetInt32Value ("SDK_VERSION_INT.I");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("SDK_VERSION_INT.I", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='SECOND']"
		[Register ("SECOND")]
		public const long Second = (long) 1000L;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='SM4_CBC']"
		[Register ("SM4_CBC")]
		public const sbyte Sm4Cbc = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='SUPPORT_DY']"
		[Register ("SUPPORT_DY")]
		public const bool SupportDy = (bool) true;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='TUU']"
		[Register ("TUU")]
		public static string Tuu {
			get {
				// Reads the Java String field through the same local-reference hand-off as AppKey.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TUU.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The local reference to the new Java string is needed only until SetValue
				// returns.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("TUU.Ljava/lang/String;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='USER_SERVICE_ACTION']"
		[Register ("USER_SERVICE_ACTION")]
		public const string UserServiceAction = (string) "cn.jiguang.user.service.action";

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='isCallInit']"
		[Register ("isCallInit")]
		public static global::Java.Util.Concurrent.Atomic.AtomicBoolean IsCallInit {
			get {
				// GetObject returns a managed wrapper for the Java AtomicBoolean the field points
				// to and, through TransferLocalRef, takes over the local reference. Calls on that
				// wrapper act on the same Java object the field holds.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.Atomic.AtomicBoolean> (_members.StaticFields.GetObjectValue ("isCallInit.Ljava/util/concurrent/atomic/AtomicBoolean;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a new local reference to the Java object behind value. It
				// is needed only until SetValue stores it in the field, and is then freed in
				// finally.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("isCallInit.Ljava/util/concurrent/atomic/AtomicBoolean;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='isInstrumentationHookFailed']"
		[Register ("isInstrumentationHookFailed")]
		public static bool IsInstrumentationHookFailed {
			get {
				bool __ret = _members.StaticFields.GetBooleanValue ("isInstrumentationHookFailed.Z");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("isInstrumentationHookFailed.Z", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='jAnalyticsAction']"
		[Register ("jAnalyticsAction")]
		public static global::CN.Jiguang.Api.IJAnalyticsAction JAnalyticsAction {
			get {
				// The field's declared type is the Java interface cn/jiguang/api/JAnalyticsAction,
				// so the object is wrapped as the managed interface IJAnalyticsAction.
				return global::Java.Lang.Object.GetObject<global::CN.Jiguang.Api.IJAnalyticsAction> (_members.StaticFields.GetObjectValue ("jAnalyticsAction.Lcn/jiguang/api/JAnalyticsAction;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Stores the Java object behind value into the field through a temporary local
				// reference, as in IsCallInit.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("jAnalyticsAction.Lcn/jiguang/api/JAnalyticsAction;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='mApplicationContext']"
		[Register ("mApplicationContext")]
		public static global::Android.Content.Context MApplicationContext {
			get {
				// Wraps whatever Context object the Java field holds, taking over the local
				// reference from GetObjectValue.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.StaticFields.GetObjectValue ("mApplicationContext.Landroid/content/Context;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The field keeps its own reference to the Java Context, so the temporary local
				// reference is released right after the store.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.StaticFields.SetValue ("mApplicationContext.Landroid/content/Context;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='tcpAlgorithm']"
		[Register ("tcpAlgorithm")]
		public static sbyte TcpAlgorithm {
			get {
				// B is the JNI descriptor for byte. Java's signed byte maps to sbyte, so values
				// lie from -128 to 127.
				sbyte __ret = _members.StaticFields.GetSByteValue ("tcpAlgorithm.B");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("tcpAlgorithm.B", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='tcpSessionId']"
		[Register ("tcpSessionId")]
		public static int TcpSessionId {
			get {
				// Reads the Java int field on every access; nothing is cached on the managed side.
				int __ret = _members.StaticFields.GetInt32Value ("tcpSessionId.I");
				return __ret;
			}
			set {
				try {
					_members.StaticFields.SetValue ("tcpSessionId.I", value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/field[@name='testCountry']"
		[Register ("testCountry")]
		public static string TestCountry {
			get {
				// Same String read path as AppKey, keyed on the Java field name testCountry.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("testCountry.Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts value to a Java string only for the duration of the SetValue call.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue ("testCountry.Ljava/lang/String;", new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Wraps an existing Java JConstants object; transfer tells the wrapper whether it takes
		/// over javaReference.
		/// </summary>
		protected JConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the JNI class name to this managed type. Every field and method key in the class
		/// is looked up through it, so the class name must match the Java class exactly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("cn/jiguang/internal/JConstants", typeof (JConstants));

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/constructor[@name='JConstants' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe JConstants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached when the base constructor returns, the body exits
			// so that no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniObjectReference o;
				// StartCreateInstance allocates the Java object for this.GetType() but does not
				// yet run its constructor.
				o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The handle is bound before the Java constructor runs, so any override that the
				// constructor calls finds this managed object.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor, descriptor ()V, on the object allocated
				// above.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Backed by the Java static methods isTestEnv and setTestEnv rather than by a field, so
		/// each get or set is a method call into Java.
		/// </summary>
		public static unsafe bool TestEnv {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/method[@name='isTestEnv' and count(parameter)=0]"
			[Register ("isTestEnv", "()Z", "")]
			get {
				try {
					// A null argument pointer is passed because isTestEnv takes no parameters.
					bool __rm = _members.StaticMethods.InvokeBooleanMethod ("isTestEnv.()Z", null);

					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/method[@name='setTestEnv' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setTestEnv", "(Z)V", "")]
			set {
				try {
					// One JNI argument slot on the stack carries the boolean; stackalloc memory is
					// released when the setter returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.StaticMethods.InvokeVoidMethod ("setTestEnv.(Z)V", __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/method[@name='getAppContext' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getAppContext", "(Landroid/content/Context;)Landroid/content/Context;", "")]
		public static unsafe global::Android.Content.Context GetAppContext (global::Android.Content.Context p0)
		{
			global::Android.Content.Context __result;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a null reference, IntPtr.Zero, instead of
				// being dereferenced.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getAppContext.(Landroid/content/Context;)Landroid/content/Context;", __args);
				// The returned local reference is wrapped as a Context and handed over to the
				// wrapper; a null Java result gives null.
				__result = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			global::Android.Content.Context __retVal = __result;
			// Keeps the managed p0 reachable until after the Java call, so collection cannot
			// release its handle while Java may still be using it.
			GC.KeepAlive (p0);
			return __retVal;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/method[@name='isAndroidQ' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String']]"
		[Register ("isAndroidQ", "(Landroid/content/Context;ZLjava/lang/String;)Z", "")]
		public static unsafe bool IsAndroidQ (global::Android.Content.Context p0, bool p1, string p2)
		{
			// p2 becomes a Java string held by a local reference. It must live through the call
			// and is released in finally.
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Argument slots must follow the descriptor order: Context, then Z, then String.
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("isAndroidQ.(Landroid/content/Context;ZLjava/lang/String;)Z", __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				// Runs after the call whether or not it throws, freeing the string reference and
				// keeping p0 alive until this point.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='JConstants']/method[@name='testAndroidQ' and count(parameter)=0]"
		[Register ("testAndroidQ", "()V", "")]
		public static unsafe void TestAndroidQ ()
		{
			try {
				// Takes no arguments and returns nothing, so it has no result to marshal and
				// nothing to release.
				_members.StaticMethods.InvokeVoidMethod ("testAndroidQ.()V", null);
			} finally {
			}
		}

	}
}
