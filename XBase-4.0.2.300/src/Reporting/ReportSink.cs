/*
 * Wraps a Java class that has a public no-argument constructor, a static accessor returning an
 * instance, and a string setter and getter that managed subclasses can override. Outgoing calls
 * resolve Java methods through _members by name and signature. The n_ callbacks convert between
 * Java and managed strings in both directions, so Java can use a managed override.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Galvorio.Hianalytics.Reporting
{
    [Register("com/galvorio/hianalytics/ab/bc/de/ab", DoNotGenerateAcw = true)]
    public class ReportSink : Java.Lang.Object
    {
        private static Delegate cb_setName_Ljava_lang_String_;
        private static Delegate cb_getName;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected ReportSink(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe ReportSink() : base
        (System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists and this constructor is only
            // attaching the managed peer.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        [Register("ab", "()Lcom/galvorio/hianalytics/ab/bc/de/ab;", "")]
        public static unsafe Com.Galvorio.Hianalytics.Reporting.ReportSink GetInstance()
        {
            // InvokeObjectMethod returns a local reference; TransferLocalRef lets GetObject take
            // it over and release it while producing the managed wrapper.
            return Java.Lang.Object.GetObject<ReportSink>(_members.StaticMethods.InvokeObjectMethod("ab.()Lcom/galvorio/hianalytics/ab/bc/de/ab;", null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        private static Delegate GetSetName_Ljava_lang_String_Handler()
        {
            if (cb_setName_Ljava_lang_String_ == null)
                cb_setName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetName_Ljava_lang_String_));
            return cb_setName_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads the Java string without taking ownership, because the reference belongs to the
        /// calling Java frame.
        /// </summary>
        private static void n_SetName_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ReportSink sink = Java.Lang.Object.GetObject<ReportSink>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            sink.SetName(p0);
        }

        /// <summary>
        /// Shares the Java name ab with GetInstance; one is static and returns this class, the
        /// other is an instance method taking a String.
        /// </summary>
        [Register("ab", "(Ljava/lang/String;)V", "GetSetName_Ljava_lang_String_Handler")]
        public virtual unsafe void SetName(string p0)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod("ab.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // The local string reference is freed even if the Java call throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        private static Delegate GetGetNameHandler()
        {
            if (cb_getName == null)
                cb_getName = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetName));
            return cb_getName;
        }

        /// <summary>
        /// The managed result is turned into a new local reference and returned to Java, which then
        /// owns it.
        /// </summary>
        private static IntPtr n_GetName(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString(Java.Lang.Object.GetObject<ReportSink>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetName());
        }

        [Register("bc", "()Ljava/lang/String;", "GetGetNameHandler")]
        public virtual unsafe string GetName()
        {
            // TransferLocalRef makes GetString delete the returned reference after reading it into
            // a managed string.
            return JNIEnv.GetString(_members.InstanceMethods.InvokeVirtualObjectMethod("bc.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Every call and property above resolves through this table, whose class name matches the
        /// Register attribute.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/hianalytics/ab/bc/de/ab", typeof(ReportSink));
    }
}
