/*
 * Wraps a Java class whose instances are built from a list of ReportHandler objects and three
 * strings, and which has one overridable no-argument method. The constructor converts every
 * argument into a JNI local reference, creates the Java object and then releases the references.
 * Flush calls into Java, while n_Flush lets Java reach a managed override.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Galvorio.Hianalytics.Reporting
{
    [Register("com/galvorio/hianalytics/ab/bc/de/bc", DoNotGenerateAcw = true)]
    public class EventBatch : Java.Lang.Object
    {
        private static Delegate cb_flush;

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

        protected EventBatch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe EventBatch(System.Collections.Generic.IList<Com.Galvorio.Hianalytics.Bridge.ReportHandler> p0, string p1, string p2, string p3) : base
        (System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists and only the managed peer is
            // being attached.
            if (Handle != IntPtr.Zero)
                return;

            // Turns the managed list into a local reference to a java.util.List that can be passed
            // through JNI.
            IntPtr native_p0 = JavaList<Com.Galvorio.Hianalytics.Bridge.ReportHandler>.ToLocalJniHandle(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            try
            {
                // Start and finish share one signature string, so both select the same Java
                // constructor.
                const string signature = "(Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
                JniArgumentValue* args = stackalloc JniArgumentValue[4];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                args[2] = new JniArgumentValue(native_p2);
                args[3] = new JniArgumentValue(native_p3);
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // All four local references are freed whether or not construction succeeds;
                // GC.KeepAlive keeps the managed list reachable until the constructor call has
                // returned.
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                JNIEnv.DeleteLocalRef(native_p3);
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Connector named by Flush's Register attribute; it builds the callback delegate on first
        /// use.
        /// </summary>
        private static Delegate GetFlushHandler()
        {
            if (cb_flush == null)
                cb_flush = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Flush));
            return cb_flush;
        }

        /// <summary>
        /// Java calls land here and are forwarded virtually to the managed peer's Flush.
        /// </summary>
        private static void n_Flush(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<EventBatch>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Flush();
        }

        [Register("ab", "()V", "GetFlushHandler")]
        public virtual unsafe void Flush()
        {
            // The Java method ab takes no arguments, hence the null argument pointer.
            _members.InstanceMethods.InvokeVirtualVoidMethod("ab.()V", this, null);
        }

        private static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/hianalytics/ab/bc/de/bc", typeof(EventBatch));
    }
}
