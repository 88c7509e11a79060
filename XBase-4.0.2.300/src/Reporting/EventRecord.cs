/*
 * Wraps a Java class whose instances are built from three strings, a list of ReportHandler objects
 * and a final string, and which has one overridable no-argument method. The constructor converts
 * each argument into a JNI local reference, creates the Java object through _members and frees the
 * references. Dispatch calls into Java, while n_Dispatch routes Java calls back to a managed
 * override.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Galvorio.Hianalytics.Reporting
{
    [Register("com/galvorio/hianalytics/ab/bc/de/cd", DoNotGenerateAcw = true)]
    public class EventRecord : Java.Lang.Object
    {
        private static Delegate cb_dispatch;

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

        protected EventRecord(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)V", "")]
        public unsafe EventRecord(string p0, string p1, string p2, System.Collections.Generic.IList<Com.Galvorio.Hianalytics.Bridge.ReportHandler> p3, string p4) : base
        (System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists and only the managed peer is
            // being attached.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            // The list is the fourth constructor argument, matching the java.util.List position in
            // the signature; the argument order must follow the signature exactly.
            IntPtr native_p3 = JavaList<Com.Galvorio.Hianalytics.Bridge.ReportHandler>.ToLocalJniHandle(p3);
            IntPtr native_p4 = JNIEnv.NewString(p4);
            try
            {
                const string signature = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)V";
                JniArgumentValue* args = stackalloc JniArgumentValue[5];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                args[2] = new JniArgumentValue(native_p2);
                args[3] = new JniArgumentValue(native_p3);
                args[4] = new JniArgumentValue(native_p4);
                // GetType() lets a managed subclass create its own Java class, and the handle is
                // set before FinishCreateInstance uses this peer.
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // All five local references are released even if construction throws; GC.KeepAlive
                // keeps the managed list alive until the Java constructor has returned.
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                JNIEnv.DeleteLocalRef(native_p3);
                JNIEnv.DeleteLocalRef(native_p4);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Connector named by Dispatch's Register attribute; it creates the callback delegate once
        /// and then reuses it.
        /// </summary>
        private static Delegate GetDispatchHandler()
        {
            if (cb_dispatch == null)
                cb_dispatch = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Dispatch));
            return cb_dispatch;
        }

        private static void n_Dispatch(IntPtr jnienv, IntPtr native__this)
        {
            // Java calls land here and are forwarded virtually to the managed peer's Dispatch.
            Java.Lang.Object.GetObject<EventRecord>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Dispatch();
        }

        [Register("ab", "()V", "GetDispatchHandler")]
        public virtual unsafe void Dispatch()
        {
            // The Java method ab takes no arguments, so no argument array is built.
            _members.InstanceMethods.InvokeVirtualVoidMethod("ab.()V", this, null);
        }

        private static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/hianalytics/ab/bc/de/cd", typeof(EventRecord));
    }
}
