using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;
using Org.Json;
using System;

namespace Com.Galvorio.Hianalytics.Bridge
{
    /// <summary>
    /// Abstract base: managed subclasses must implement ToJson, and Java reaches that
    /// implementation through the zzgetCd2 callback.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/bc/ab", DoNotGenerateAcw=true)]
    public abstract class EventHandlerBase : global::Java.Lang.Object, IEventListener {
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/bc/ab", typeof (EventHandlerBase));

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [Register("zzgetAb3")]
        protected string Tag {
            get {
                // Reads the Java instance field directly on every get; nothing is cached on the
                // managed side.
                return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("zzgetAb3.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                // The new local reference is deleted after the field is set; the Java field keeps
                // its own reference to the string.
                IntPtr jnienv = JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue ("zzgetAb3.Ljava/lang/String;", this, new JniObjectReference (jnienv, JniObjectReferenceType.Invalid));
                } finally {
                    JNIEnv.DeleteLocalRef (jnienv);
                }
            }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object; because this type is abstract, that
        /// path goes through EventHandlerBaseInvoker.
        /// </summary>
        protected EventHandlerBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [Register (".ctor", "()V", "")]
        public unsafe EventHandlerBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            try {
                var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        static Delegate cb_ab_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetInvokeAb_Ljava_lang_String_Handler ()
        {
            if (cb_ab_Ljava_lang_String_ == null)
                cb_ab_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeAb_Ljava_lang_String_);
            return cb_ab_Ljava_lang_String_;
        }

        static void n_InvokeAb_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Galvorio.Hianalytics.Bridge.EventHandlerBase __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.EventHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // DoNotTransfer is used because the argument reference belongs to the JNI caller and
            // must not be freed here.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.HandleEvent (p0);
        }
#pragma warning restore 0169

        [Register("ab", "(Ljava/lang/String;)V", "GetInvokeAb_Ljava_lang_String_Handler")]
        public virtual unsafe void HandleEvent (string p0)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("ab.(Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

#pragma warning disable 0169
        static Delegate GetZzgetCd2Handler ()
        {
            if (cb_zzgetCd2 == null)
                cb_zzgetCd2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ZzgetCd2);
            return cb_zzgetCd2;
        }

        static IntPtr n_ZzgetCd2 (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galvorio.Hianalytics.Bridge.EventHandlerBase __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.EventHandlerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a new local reference to the JSON object, or a null handle if ToJson returns
            // null.
            return JNIEnv.ToLocalJniHandle (__this.ToJson ());
        }
#pragma warning restore 0169

        static Delegate cb_zzgetCd2;

        /// <summary>
        /// Java "zzgetCd2" is bound here; managed subclasses must return the handler's data as a
        /// JSONObject.
        /// </summary>
        [Register("zzgetCd2", "()Lorg/json/JSONObject;", "GetZzgetCd2Handler")]
        public abstract global::Org.Json.JSONObject ToJson ();
    }
}
