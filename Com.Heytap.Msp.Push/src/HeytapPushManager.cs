/*
 * Exposes the static API of a Java push-manager class to C# over JNI, along with string constants
 * that mirror its event ID fields. Every property and method follows one path: fill a
 * stack-allocated JniArgumentValue array, look up the Java method by its "name.signature" key in
 * the shared static peer-members object, and invoke it. Strings and lists become JNI local
 * references that are deleted in a finally block. Java-object arguments are held with GC.KeepAlive
 * until the call returns. Object results are converted back with TransferLocalRef, so their local
 * references are released. No push state is kept on the C# side, so each read calls into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

namespace Com.Heytap.Msp.Push
{
    /// <summary>
    /// Maps this type to the named Java class for the Android runtime. DoNotGenerateAcw = true
    /// means no Java callable wrapper is emitted for this type, so the Java class itself must be
    /// present in the app.
    /// </summary>
    [global::Android.Runtime.Register("com/heytap/msp/push/HeytapPushManager", DoNotGenerateAcw = true)]
    public class HeytapPushManager : Java.Lang.Object
    {
        /// <summary>
        /// Register ties each constant to the Java static field of that name, but the value is a C#
        /// const. It is compiled into every caller, so reading it makes no JNI call, and a changed
        /// value reaches callers only after they are recompiled.
        /// </summary>
        [global::Android.Runtime.Register("EVENT_ID_APP_BLACK_LIST")]
        public const string EventIdAppBlackList = "app_black_list";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_ADD_MESSAGE_NO_DISTURBING")]
        public const string EventIdPushAddMessageNoDisturbing = "add_message_no_disturbing";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_ADD_MESSAGE_TOP")]
        public const string EventIdPushAddMessageTop = "add_message_top";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_CLICK")]
        public const string EventIdPushClick = "push_click";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_DELETE")]
        public const string EventIdPushDelete = "push_delete";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_EXCEPTION")]
        public const string EventIdPushException = "push_exception";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_MESSAGE_REPEAT")]
        public const string EventIdPushMessageRepeat = "message_repeat";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_NO_IMSI")]
        public const string EventIdPushNoImsi = "imsi_not_exist";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_NO_SHOW")]
        public const string EventIdPushNoShow = "push_no_show";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_REVOKE")]
        public const string EventIdPushRevoke = "push_revoke";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_REVOKE_DELETE")]
        public const string EventIdPushRevokeDelete = "push_revoke_delete";

        [global::Android.Runtime.Register("EVENT_ID_PUSH_SHOW")]
        public const string EventIdPushShow = "push_show";

        [global::Android.Runtime.Register("EVENT_ID_READ_MESSAGE")]
        public const string EventIdReadMessage = "push_read_message";

        /// <summary>
        /// Raw JNI handle of the bound Java class, read from the shared peer-members object. The
        /// new modifier hides the inherited member of the same name, so code in this class sees
        /// this Java class rather than java.lang.Object.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members_Com_Heytap_Msp_Push_HeytapPushManager.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns the single static peer-members instance. Instance-level plumbing in
        /// Java.Lang.Object therefore resolves method IDs against this Java class through the same
        /// cache that the static members use.
        /// </summary>
        public override JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members_Com_Heytap_Msp_Push_HeytapPushManager;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType let the Java.Lang.Object base tell whether an
        /// instance's runtime type is exactly this bound type or a managed subclass of it. Both are
        /// read from the same peer-members object, so they always describe the same class.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members_Com_Heytap_Msp_Push_HeytapPushManager.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                // ManagedPeerType is the type handed to the peer-members object when it was built,
                // which is this class itself.
                return _members_Com_Heytap_Msp_Push_HeytapPushManager.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object instead of creating one. The transfer argument says
        /// whether this peer takes over the passed reference, and so must release it later, or only
        /// borrows it.
        /// </summary>
        protected HeytapPushManager(IntPtr javaReference, JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java instance through its no-argument constructor. The base call with
        /// IntPtr.Zero and DoNotTransfer leaves the peer without a handle until the steps below
        /// assign one.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe HeytapPushManager() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already present, the peer was bound to a Java object during
            // construction, so the method returns and no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance and FinishCreateInstance together produce the Java object and
            // run its "()V" constructor. Passing GetType() rather than a fixed type lets a managed
            // subclass get an instance of its own Java type.
            var __r = _members_Com_Heytap_Msp_Push_HeytapPushManager.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle must be stored before FinishCreateInstance runs, because that call works
            // on this peer. TransferLocalRef lets the peer take over the local reference and free
            // it once the peer holds its own reference.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Completes construction with the same "()V" signature used to start it; the two
            // signatures must match or the wrong constructor would be looked up.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Shared cache of the Java class reference and of method IDs, keyed by the
        /// "name.signature" strings that each member passes. C# runs static field initializers
        /// before any static member of the class is used, so the field's position below the members
        /// that read it does not matter.
        /// </summary>
        static readonly JniPeerMembers _members_Com_Heytap_Msp_Push_HeytapPushManager =
            new XAPeerMembers("com/heytap/msp/push/HeytapPushManager", typeof(HeytapPushManager));
        /// <summary>
        /// Reads a Java boolean on every access; nothing is cached here, so repeated reads each
        /// make a JNI call.
        /// </summary>
        public static unsafe bool IsSupportPush
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='isSupportPush' and count(parameter)=0]"
            [Register("isSupportPush", "()Z", "")]
            get
            {
                return _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeBooleanMethod("isSupportPush.()Z", null);
            }
        }

        public static unsafe string McsPackageName
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getMcsPackageName' and count(parameter)=0]"
            [Register("getMcsPackageName", "()Ljava/lang/String;", "")]
            get
            {
                // GetString builds a .NET string from the returned reference and, because of
                // TransferLocalRef, deletes that local reference afterwards. A null Java result
                // comes back as null.
                return JNIEnv.GetString(_members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeObjectMethod("getMcsPackageName.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public static unsafe Com.Heytap.Msp.Push.Callback.ICallBackResultService PushCallback
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getPushCallback' and count(parameter)=0]"
            [Register("getPushCallback", "()Lcom/heytap/msp/push/callback/ICallBackResultService;", "")]
            get
            {
                // GetObject<T> wraps the returned reference in a managed object implementing the
                // callback interface and takes over the local reference. A null Java result yields
                // null.
                return Java.Lang.Object.GetObject<Com.Heytap.Msp.Push.Callback.ICallBackResultService>(_members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeObjectMethod("getPushCallback.()Lcom/heytap/msp/push/callback/ICallBackResultService;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='setPushCallback' and count(parameter)=1 and parameter[1][@type='com.heytap.msp.push.callback.ICallBackResultService']]"
            [Register("setPushCallback", "(Lcom/heytap/msp/push/callback/ICallBackResultService;)V", "")]
            set
            {
                // The key pairs the Java method name with its JNI signature, which selects this
                // exact method in the peer-members cache.
                const string __id = "setPushCallback.(Lcom/heytap/msp/push/callback/ICallBackResultService;)V";
                var __args = stackalloc JniArgumentValue[1];
                // The cast to Java.Lang.Object means an implementation that does not derive from
                // it throws InvalidCastException here. A null value is sent as a null Java
                // reference.
                __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
                // Keeps value reachable until the Java call has returned, so its finalizer cannot
                // release the handle while Java is still reading it.
                global::System.GC.KeepAlive(value);
            }
        }

        public static unsafe int PushVersionCode
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getPushVersionCode' and count(parameter)=0]"
            [Register("getPushVersionCode", "()I", "")]
            get
            {
                // The Java int maps directly to Int32, so no conversion or reference cleanup is
                // needed.
                return _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeInt32Method("getPushVersionCode.()I", null);
            }
        }

        public static unsafe string PushVersionName
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getPushVersionName' and count(parameter)=0]"
            [Register("getPushVersionName", "()Ljava/lang/String;", "")]
            get
            {
                // Same conversion as the other string getters: the local reference is freed after
                // the .NET string is built, and a Java null becomes null.
                return JNIEnv.GetString(_members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeObjectMethod("getPushVersionName.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public static unsafe string ReceiveSdkAction
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getReceiveSdkAction' and count(parameter)=0]"
            [Register("getReceiveSdkAction", "()Ljava/lang/String;", "")]
            get
            {
                // Returns whatever string the Java side reports at the moment of the call; nothing
                // is stored here between reads.
                return JNIEnv.GetString(_members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeObjectMethod("getReceiveSdkAction.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public static unsafe string RegisterID
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getRegisterID' and count(parameter)=0]"
            [Register("getRegisterID", "()Ljava/lang/String;", "")]
            get
            {
                // The getter and setter below each make their own call, so a value written through
                // the setter is read back only through Java.
                return JNIEnv.GetString(_members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeObjectMethod("getRegisterID.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='setRegisterID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register("setRegisterID", "(Ljava/lang/String;)V", "")]
            set
            {
                const string __id = "setRegisterID.(Ljava/lang/String;)V";
                // NewString creates a new Java string as a local reference, and a null value gives
                // a null handle. That string is a separate Java object, so the .NET string needs
                // no KeepAlive.
                IntPtr native_value = JNIEnv.NewString(value);
                try
                {
                    var __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
                }
                finally
                {
                    // Runs even if the Java call throws, so repeated setter calls do not leave
                    // local references behind on the calling thread.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        public static unsafe string SDKVersion
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getSDKVersion' and count(parameter)=0]"
            [Register("getSDKVersion", "()Ljava/lang/String;", "")]
            get
            {
                // Uses TransferLocalRef like the other string getters, so the caller owns only the
                // .NET string and no JNI reference.
                return JNIEnv.GetString(_members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeObjectMethod("getSDKVersion.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='clearNotificationType' and count(parameter)=0]"
        [Register("clearNotificationType", "()V", "")]
        public static unsafe void ClearNotificationType()
        {
            // With no arguments, a null argument pointer is passed in place of an array.
            const string __id = "clearNotificationType.()V";
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='clearNotificationType' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register("clearNotificationType", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void ClearNotificationType(Org.Json.JSONObject p0)
        {
            const string __id = "clearNotificationType.(Lorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[1];
            // In the JSONObject overloads, a null JSONObject is passed as a null Java reference,
            // and the object is kept alive until the call has returned.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='clearNotifications' and count(parameter)=0]"
        [Register("clearNotifications", "()V", "")]
        public static unsafe void ClearNotifications()
        {
            const string __id = "clearNotifications.()V";
            // The no-argument and JSONObject forms are separate Java methods, told apart only by
            // the signature in the key.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='clearNotifications' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register("clearNotifications", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void ClearNotifications(Org.Json.JSONObject p0)
        {
            const string __id = "clearNotifications.(Lorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[1];
            // Same JSONObject handling as ClearNotificationType: a null argument becomes a null
            // reference, and the object is held until the call ends.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getNotificationStatus' and count(parameter)=0]"
        [Register("getNotificationStatus", "()V", "")]
        public static unsafe void GetNotificationStatus()
        {
            // The Java method returns void, so despite its name this call gives no value to the C#
            // caller.
            const string __id = "getNotificationStatus.()V";
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getNotificationStatus' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register("getNotificationStatus", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void GetNotificationStatus(Org.Json.JSONObject p0)
        {
            const string __id = "getNotificationStatus.(Lorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[1];
            // Still a void call; passing a JSONObject changes only the arguments sent, not what
            // comes back.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getPushStatus' and count(parameter)=0]"
        [Register("getPushStatus", "()V", "")]
        public static unsafe void GetPushStatus()
        {
            const string __id = "getPushStatus.()V";
            // No argument array is built, because the signature takes no parameters.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getRegister' and count(parameter)=0]"
        [Register("getRegister", "()V", "")]
        public static unsafe void GetRegister()
        {
            const string __id = "getRegister.()V";
            // Void like GetNotificationStatus, so nothing is returned to the caller here.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='getRegister' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register("getRegister", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void GetRegister(Org.Json.JSONObject p0)
        {
            const string __id = "getRegister.(Lorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[1];
            // The JSONObject handle is read here and kept alive below until the Java call has
            // finished with it.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='init' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean']]"
        [Register("init", "(Landroid/content/Context;Z)V", "")]
        public static unsafe void Init(global::Android.Content.Context p0, bool p1)
        {
            // The Context is passed by handle and the bool as a JNI boolean. Only p0 needs
            // KeepAlive, because p1 is a plain value.
            const string __id = "init.(Landroid/content/Context;Z)V";
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            __args[1] = new JniArgumentValue(p1);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='openNotificationSettings' and count(parameter)=0]"
        [Register("openNotificationSettings", "()V", "")]
        public static unsafe void OpenNotificationSettings()
        {
            const string __id = "openNotificationSettings.()V";
            // Takes no arguments, so there is nothing to convert or keep alive.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='openNotificationSettings' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register("openNotificationSettings", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void OpenNotificationSettings(Org.Json.JSONObject p0)
        {
            const string __id = "openNotificationSettings.(Lorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[1];
            // Same pattern as the other JSONObject overloads: a null argument becomes a null
            // reference, then KeepAlive follows the call.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='pausePush' and count(parameter)=0]"
        [Register("pausePush", "()V", "")]
        public static unsafe void PausePush()
        {
            const string __id = "pausePush.()V";
            // Its counterpart ResumePush below has matching zero-argument and JSONObject
            // overloads.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='pausePush' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register("pausePush", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void PausePush(Org.Json.JSONObject p0)
        {
            const string __id = "pausePush.(Lorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='register' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.heytap.msp.push.callback.ICallBackResultService']]"
        [Register("register", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/heytap/msp/push/callback/ICallBackResultService;)V", "")]
        public static unsafe void Register(global::Android.Content.Context p0, string p1, string p2, Com.Heytap.Msp.Push.Callback.ICallBackResultService p3)
        {
            // The slot order in the argument array must match the JNI signature in the key:
            // Context, String, String, then callback.
            const string __id = "register.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/heytap/msp/push/callback/ICallBackResultService;)V";
            // Both strings are converted to local references before the try block, and a null
            // string gives a null handle.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                var __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                // As with the PushCallback setter, the callback must derive from Java.Lang.Object
                // for this cast to succeed.
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                // Cleanup runs even if the Java call throws: both string local references are
                // deleted, and the Context and callback stay reachable until this point.
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                global::System.GC.KeepAlive(p0);
                global::System.GC.KeepAlive(p3);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='register' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='org.json.JSONObject'] and parameter[5][@type='com.heytap.msp.push.callback.ICallBackResultService']]"
        [Register("register", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;Lcom/heytap/msp/push/callback/ICallBackResultService;)V", "")]
        public static unsafe void Register(global::Android.Content.Context p0, string p1, string p2, Org.Json.JSONObject p3, Com.Heytap.Msp.Push.Callback.ICallBackResultService p4)
        {
            // This overload takes the same arguments as the four-argument Register, with a
            // JSONObject inserted before the callback.
            const string __id = "register.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;Lcom/heytap/msp/push/callback/ICallBackResultService;)V";
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                var __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                // The JSONObject goes in slot 3, which moves the callback to slot 4, matching the
                // order in the signature.
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                __args[4] = new JniArgumentValue(p4 == null ? IntPtr.Zero : ((Java.Lang.Object)p4).Handle);
                _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                // Three object arguments are kept alive here, one more than the four-argument
                // form, because the JSONObject handle was also passed.
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                global::System.GC.KeepAlive(p0);
                global::System.GC.KeepAlive(p3);
                global::System.GC.KeepAlive(p4);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='requestNotificationPermission' and count(parameter)=0]"
        [Register("requestNotificationPermission", "()V", "")]
        public static unsafe void RequestNotificationPermission()
        {
            const string __id = "requestNotificationPermission.()V";
            // A plain void call with no arguments.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='resumePush' and count(parameter)=0]"
        [Register("resumePush", "()V", "")]
        public static unsafe void ResumePush()
        {
            const string __id = "resumePush.()V";
            // Mirrors PausePush: the same two overload shapes, sent to the resumePush method.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='resumePush' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register("resumePush", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void ResumePush(Org.Json.JSONObject p0)
        {
            const string __id = "resumePush.(Lorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[1];
            // The handle is taken from the JSONObject right before the call, and KeepAlive below
            // holds the object until the call has returned.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='setAppKeySecret' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register("setAppKeySecret", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void SetAppKeySecret(string p0, string p1)
        {
            const string __id = "setAppKeySecret.(Ljava/lang/String;Ljava/lang/String;)V";
            // Each string gets its own local reference, and both are deleted in finally whether or
            // not the Java call succeeds.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(native_p1);
                _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='setNotificationType' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setNotificationType", "(I)V", "")]
        public static unsafe void SetNotificationType(int p0)
        {
            const string __id = "setNotificationType.(I)V";
            var __args = stackalloc JniArgumentValue[1];
            // The int is passed as a JNI int; no reference is created, so there is nothing to
            // clean up.
            __args[0] = new JniArgumentValue(p0);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='setNotificationType' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='org.json.JSONObject']]"
        [Register("setNotificationType", "(ILorg/json/JSONObject;)V", "")]
        public static unsafe void SetNotificationType(int p0, Org.Json.JSONObject p1)
        {
            const string __id = "setNotificationType.(ILorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0);
            // Only the JSONObject in slot 1 needs KeepAlive, because the int in slot 0 is a value.
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p1);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='setPushTime' and count(parameter)=5 and parameter[1][@type='java.util.List'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
        [Register("setPushTime", "(Ljava/util/List;IIII)V", "")]
        public static unsafe void SetPushTime(global::System.Collections.Generic.IList<Java.Lang.Integer> p0, int p1, int p2, int p3, int p4)
        {
            const string __id = "setPushTime.(Ljava/util/List;IIII)V";
            // ToLocalJniHandle turns the IList into a java.util.List local reference, so that it
            // matches the signature; that reference is deleted in finally.
            IntPtr native_p0 = global::Android.Runtime.JavaList<Java.Lang.Integer>.ToLocalJniHandle(p0);
            try
            {
                var __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue(native_p0);
                // The four ints fill slots 1 to 4 in the order given, and this wrapper passes them
                // on without checking their ranges.
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(p3);
                __args[4] = new JniArgumentValue(p4);
                _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                // The list is kept reachable until the call has finished, after its converted
                // local reference has been released.
                global::System.GC.KeepAlive(p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='setPushTime' and count(parameter)=6 and parameter[1][@type='java.util.List'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='org.json.JSONObject']]"
        [Register("setPushTime", "(Ljava/util/List;IIIILorg/json/JSONObject;)V", "")]
        public static unsafe void SetPushTime(global::System.Collections.Generic.IList<Java.Lang.Integer> p0, int p1, int p2, int p3, int p4, Org.Json.JSONObject p5)
        {
            const string __id = "setPushTime.(Ljava/util/List;IIIILorg/json/JSONObject;)V";
            // Same list conversion as the five-argument SetPushTime, with a JSONObject added as
            // the sixth argument.
            IntPtr native_p0 = global::Android.Runtime.JavaList<Java.Lang.Integer>.ToLocalJniHandle(p0);
            try
            {
                var __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(p3);
                __args[4] = new JniArgumentValue(p4);
                // The JSONObject takes the last slot, after the four ints, as the signature
                // requires.
                __args[5] = new JniArgumentValue(p5 == null ? IntPtr.Zero : ((Java.Lang.Object)p5).Handle);
                _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                global::System.GC.KeepAlive(p0);
                global::System.GC.KeepAlive(p5);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='statisticMessage' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.heytap.msp.push.mode.MessageStat']]"
        [Register("statisticMessage", "(Landroid/content/Context;Lcom/heytap/msp/push/mode/MessageStat;)V", "")]
        public static unsafe void StatisticMessage(global::Android.Content.Context p0, Com.Heytap.Msp.Push.Mode.MessageStat p1)
        {
            const string __id = "statisticMessage.(Landroid/content/Context;Lcom/heytap/msp/push/mode/MessageStat;)V";
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            // MessageStat is cast to IJavaObject rather than Java.Lang.Object, so any type
            // implementing that interface can supply the handle.
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject)p1).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
            // Both the Context and the MessageStat stay reachable until after the Java call has
            // read their handles.
            global::System.GC.KeepAlive(p1);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='statisticMessage' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.List&lt;com.heytap.msp.push.mode.MessageStat&gt;']]"
        [Register("statisticMessage", "(Landroid/content/Context;Ljava/util/List;)V", "")]
        public static unsafe void StatisticMessage(global::Android.Content.Context p0, global::System.Collections.Generic.IList<Com.Heytap.Msp.Push.Mode.MessageStat> p1)
        {
            const string __id = "statisticMessage.(Landroid/content/Context;Ljava/util/List;)V";
            // The list of MessageStat objects becomes a single java.util.List local reference,
            // which is released in finally after the call.
            IntPtr native_p1 = global::Android.Runtime.JavaList<Com.Heytap.Msp.Push.Mode.MessageStat>.ToLocalJniHandle(p1);
            try
            {
                var __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(native_p1);
                _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                global::System.GC.KeepAlive(p0);
                // KeepAlive on the source list comes after the converted reference has been
                // deleted, so the managed list outlives every use of it in this method.
                global::System.GC.KeepAlive(p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='unRegister' and count(parameter)=0]"
        [Register("unRegister", "()V", "")]
        public static unsafe void UnRegister()
        {
            const string __id = "unRegister.()V";
            // UnRegister has three overloads; this one sends no context, strings or callback.
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='unRegister' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='org.json.JSONObject'] and parameter[5][@type='com.heytap.msp.push.callback.ICallBackResultService']]"
        [Register("unRegister", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;Lcom/heytap/msp/push/callback/ICallBackResultService;)V", "")]
        public static unsafe void UnRegister(global::Android.Content.Context p0, string p1, string p2, Org.Json.JSONObject p3, Com.Heytap.Msp.Push.Callback.ICallBackResultService p4)
        {
            // Argument order and cleanup mirror the five-argument Register. The strings become
            // local references freed in finally, and the Context, JSONObject and callback are kept
            // alive until the call returns.
            const string __id = "unRegister.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;Lcom/heytap/msp/push/callback/ICallBackResultService;)V";
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                var __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                // The callback in slot 4 goes through the same Java.Lang.Object cast as in
                // Register, so a null becomes a null reference and a non-Java.Lang.Object
                // implementation throws.
                __args[4] = new JniArgumentValue(p4 == null ? IntPtr.Zero : ((Java.Lang.Object)p4).Handle);
                _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                global::System.GC.KeepAlive(p0);
                global::System.GC.KeepAlive(p3);
                global::System.GC.KeepAlive(p4);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.heytap.msp.push']/class[@name='HeytapPushManager']/method[@name='unRegister' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
        [Register("unRegister", "(Lorg/json/JSONObject;)V", "")]
        public static unsafe void UnRegister(Org.Json.JSONObject p0)
        {
            const string __id = "unRegister.(Lorg/json/JSONObject;)V";
            var __args = stackalloc JniArgumentValue[1];
            // The single JSONObject is sent as the only argument, or as a null reference when p0
            // is null.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            _members_Com_Heytap_Msp_Push_HeytapPushManager.StaticMethods.InvokeVoidMethod(__id, __args);
            global::System.GC.KeepAlive(p0);
        }
    }
}
