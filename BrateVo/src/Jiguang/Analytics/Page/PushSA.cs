/*
 * Exposes a Java analytics class to managed code through JNI: each property accessor and method
 * puts its arguments into a JniArgumentValue buffer and invokes the Java member through the static
 * _members table, keyed by "name.signature" strings. In the other direction, each cb_ field caches
 * a delegate that its Get…Handler method builds on first use. Java calls the matching n_ callback,
 * which turns the raw handles back into managed objects and dispatches to the virtual member, so a
 * managed subclass override runs. IsOnPauseInvoke and IsOnResumeInvoke read and write Java static
 * fields directly, and Instance wraps whatever Java's getInstance returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CN.Jiguang.Analytics.Page {
    /// <summary>
    /// DoNotGenerateAcw = true means no Android Callable Wrapper is produced, so this type binds to
    /// an existing Java class instead of defining a new one.
    /// </summary>
    [Register ("cn/jiguang/analytics/page/PushSA", DoNotGenerateAcw = true)]
    public class PushSA : Java.Lang.Object {
        /// <summary>
        /// These constants mirror Java static final fields; because they are const, callers embed
        /// the values when they are built, so a change on the Java side is not seen until this file
        /// and its callers are updated.
        /// </summary>
        [Register ("CACHE_PATH")]
        public const string CachePath = "push_stat_cache.json";

        [Register ("REPORT_ACTIVE_LAUNCH")]
        public const string ReportActiveLaunch = "active_launch";

        [Register ("REPORT_ACTIVE_TERMINATE")]
        public const string ReportActiveTerminate = "active_terminate";

        /// <summary>
        /// There is one cached marshaling delegate per overridable Java member; each stays null
        /// until its Get…Handler first runs and is then reused.
        /// </summary>
        static Delegate? cb_getInterval;
        static Delegate? cb_setInterval_J;
        static Delegate? cb_isStatEnable;
        static Delegate? cb_setStatEnable_Z;
        static Delegate? cb_onFragmentPause_Landroid_content_Context_Ljava_lang_String_;
        static Delegate? cb_onFragmentResume_Landroid_content_Context_Ljava_lang_String_;
        static Delegate? cb_onKillProcess_Landroid_content_Context_;
        static Delegate? cb_onPause_Landroid_content_Context_;
        static Delegate? cb_onResume_Landroid_content_Context_;

        [Register ("isOnPauseInvoke")]
        public static bool IsOnPauseInvoke {
            get {
                // The key is the field name plus its JNI type code, with Z for boolean; if either
                // part disagrees with the Java field, the lookup fails at runtime.
                bool __ret = _members.StaticFields.GetBooleanValue ("isOnPauseInvoke.Z");
                return __ret;
            }
            set {
                try {
                    // This writes the Java static field itself, so the new value is seen by every
                    // Java caller of the class, not only by managed code.
                    _members.StaticFields.SetValue ("isOnPauseInvoke.Z", value);
                } finally {
                }
            }
        }

        [Register ("isOnResumeInvoke")]
        public static bool IsOnResumeInvoke {
            get {
                bool __ret = _members.StaticFields.GetBooleanValue ("isOnResumeInvoke.Z");
                return __ret;
            }
            set {
                try {
                    _members.StaticFields.SetValue ("isOnResumeInvoke.Z", value);
                } finally {
                }
            }
        }

        /// <summary>
        /// This is the JNI handle of the Java class that _members resolved; `new` hides the base
        /// member of the same name.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Base-class code resolves fields and methods through this per-type table, so they are
        /// looked up on this Java class and not on java.lang.Object.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// With ThresholdClass, this lets the runtime tell an instance of exactly this type from a
        /// managed subclass; for a subclass the Java member is invoked non-virtually, so an
        /// override that calls base does not loop back into itself.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// This wraps an existing Java reference, and transfer says whether the wrapper takes over
        /// that handle; with no public constructor, instances come from Instance or from Java
        /// callbacks.
        /// </summary>
        protected PushSA (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public static unsafe PushSA Instance {
            [Register ("getInstance", "()Lcn/jiguang/analytics/page/PushSA;", "")]
            get {
                // The signature "()L…;" means no arguments and a return value of this same Java
                // class.
                const string __id = "getInstance.()Lcn/jiguang/analytics/page/PushSA;";
                try {
                    var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
                    // TransferLocalRef makes the wrapper take over and release the local reference
                    // returned by the call; a null Java result yields null.
                    return global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetIntervalHandler ()
        {
            // The delegate is built only on the first request; CreateDelegate wraps n_GetInterval
            // so that a managed exception goes through the runtime's handler instead of crossing
            // into Java unhandled.
            if (cb_getInterval == null)
                cb_getInterval = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetInterval);
            return cb_getInterval;
        }

        static long n_GetInterval (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because Java still owns this local reference; the lookup finds
            // the managed peer, so a subclass override of Interval is the one that runs.
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.Interval;
        }

        static Delegate GetSetInterval_JHandler ()
        {
            if (cb_setInterval_J == null)
                cb_setInterval_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetInterval_J);
            return cb_setInterval_J;
        }

        static void n_SetInterval_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Java long arrives as-is and goes through the virtual setter, so an override sees
            // it first.
            __this.Interval = p0;
        }

        /// <summary>
        /// A C# long matches JNI type J (64-bit). Each accessor's Register names the handler that
        /// the runtime asks for when a managed subclass overrides that accessor.
        /// </summary>
        public virtual unsafe long Interval {
            [Register ("getInterval", "()J", "GetGetIntervalHandler")]
            get {
                const string __id = "getInterval.()J";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
                    return __rm;
                } finally {
                }
            }

            [Register ("setInterval", "(J)V", "GetSetInterval_JHandler")]
            set {
                const string __id = "setInterval.(J)V";
                try {
                    // The single argument slot lives on the stack only for this call, so no heap
                    // allocation is made per set.
                    var __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        static Delegate GetIsStatEnableHandler ()
        {
            if (cb_isStatEnable == null)
                cb_isStatEnable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsStatEnable);
            return cb_isStatEnable;
        }

        static bool n_IsStatEnable (IntPtr jnienv, IntPtr native__this)
        {
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.StatEnable;
        }

        static Delegate GetSetStatEnable_ZHandler ()
        {
            if (cb_setStatEnable_Z == null)
                cb_setStatEnable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetStatEnable_Z);
            return cb_setStatEnable_Z;
        }

        static void n_SetStatEnable_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.StatEnable = p0;
        }

        /// <summary>
        /// The Java getter uses the "is" prefix (isStatEnable) while the setter is setStatEnable;
        /// both map to this one bool property through their separate Register attributes.
        /// </summary>
        public virtual unsafe bool StatEnable {
            [Register ("isStatEnable", "()Z", "GetIsStatEnableHandler")]
            get {
                const string __id = "isStatEnable.()Z";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }

            [Register ("setStatEnable", "(Z)V", "GetSetStatEnable_ZHandler")]
            set {
                const string __id = "setStatEnable.(Z)V";
                try {
                    var __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }
        }

        static Delegate GetOnFragmentPause_Landroid_content_Context_Ljava_lang_String_Handler ()
        {
            if (cb_onFragmentPause_Landroid_content_Context_Ljava_lang_String_ == null)
                cb_onFragmentPause_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnFragmentPause_Landroid_content_Context_Ljava_lang_String_);
            return cb_onFragmentPause_Landroid_content_Context_Ljava_lang_String_;
        }

        static void n_OnFragmentPause_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // A zero handle gives a null Context here, so the managed method must accept null.
            global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            // GetString copies the Java string into a managed string, and a null Java string
            // becomes null.
            string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnFragmentPause (p0, p1);
        }

        [Register ("onFragmentPause", "(Landroid/content/Context;Ljava/lang/String;)V", "GetOnFragmentPause_Landroid_content_Context_Ljava_lang_String_Handler")]
        public virtual unsafe void OnFragmentPause (global::Android.Content.Context? p0, string? p1)
        {
            const string __id = "onFragmentPause.(Landroid/content/Context;Ljava/lang/String;)V";
            // The Java copy of p1 is created before the try, so the finally block deletes exactly
            // the reference that was made; a null p1 stays a zero handle.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                var __args = stackalloc JniArgumentValue [2];
                // A null Context is passed as a zero handle, which Java receives as null.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Freeing the local reference here keeps repeated calls from filling the JNI local
                // reference table while a native frame stays open.
                JNIEnv.DeleteLocalRef (native_p1);
                // This keeps the p0 wrapper reachable until the Java call has returned, since only
                // its raw handle sits in the argument buffer.
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetOnFragmentResume_Landroid_content_Context_Ljava_lang_String_Handler ()
        {
            if (cb_onFragmentResume_Landroid_content_Context_Ljava_lang_String_ == null)
                cb_onFragmentResume_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnFragmentResume_Landroid_content_Context_Ljava_lang_String_);
            return cb_onFragmentResume_Landroid_content_Context_Ljava_lang_String_;
        }

        static void n_OnFragmentResume_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnFragmentResume (p0, p1);
        }

        /// <summary>
        /// The marshaling is the same as in OnFragmentPause, but the target is onFragmentResume.
        /// </summary>
        [Register ("onFragmentResume", "(Landroid/content/Context;Ljava/lang/String;)V", "GetOnFragmentResume_Landroid_content_Context_Ljava_lang_String_Handler")]
        public virtual unsafe void OnFragmentResume (global::Android.Content.Context? p0, string? p1)
        {
            const string __id = "onFragmentResume.(Landroid/content/Context;Ljava/lang/String;)V";
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetOnKillProcess_Landroid_content_Context_Handler ()
        {
            if (cb_onKillProcess_Landroid_content_Context_ == null)
                cb_onKillProcess_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnKillProcess_Landroid_content_Context_);
            return cb_onKillProcess_Landroid_content_Context_;
        }

        static void n_OnKillProcess_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnKillProcess (p0);
        }

        /// <summary>
        /// Only a Context crosses to Java, so there is no string reference to free; the finally
        /// block only keeps p0 alive.
        /// </summary>
        [Register ("onKillProcess", "(Landroid/content/Context;)V", "GetOnKillProcess_Landroid_content_Context_Handler")]
        public virtual unsafe void OnKillProcess (global::Android.Content.Context? p0)
        {
            const string __id = "onKillProcess.(Landroid/content/Context;)V";
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetOnPause_Landroid_content_Context_Handler ()
        {
            if (cb_onPause_Landroid_content_Context_ == null)
                cb_onPause_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPause_Landroid_content_Context_);
            return cb_onPause_Landroid_content_Context_;
        }

        static void n_OnPause_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnPause (p0);
        }

        /// <summary>
        /// OnPause and OnResume below follow the OnKillProcess pattern, each with its own Java
        /// method id.
        /// </summary>
        [Register ("onPause", "(Landroid/content/Context;)V", "GetOnPause_Landroid_content_Context_Handler")]
        public virtual unsafe void OnPause (global::Android.Content.Context? p0)
        {
            const string __id = "onPause.(Landroid/content/Context;)V";
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate GetOnResume_Landroid_content_Context_Handler ()
        {
            if (cb_onResume_Landroid_content_Context_ == null)
                cb_onResume_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnResume_Landroid_content_Context_);
            return cb_onResume_Landroid_content_Context_;
        }

        static void n_OnResume_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            CN.Jiguang.Analytics.Page.PushSA __this = global::Java.Lang.Object.GetObject<CN.Jiguang.Analytics.Page.PushSA> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnResume (p0);
        }

        [Register ("onResume", "(Landroid/content/Context;)V", "GetOnResume_Landroid_content_Context_Handler")]
        public virtual unsafe void OnResume (global::Android.Content.Context? p0)
        {
            const string __id = "onResume.(Landroid/content/Context;)V";
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// This binds by JNI class name; every accessor above resolves and caches its field and
        /// method IDs through this table, which is initialized before any static member uses it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("cn/jiguang/analytics/page/PushSA", typeof (PushSA));
    }
}
