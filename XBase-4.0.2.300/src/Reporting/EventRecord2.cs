using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Galvorio.Hianalytics.Reporting
{
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/de/fg", DoNotGenerateAcw=true)]
    public class EventRecord2 : global::Java.Lang.Object {
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galvorio/hianalytics/ab/bc/de/fg", typeof (EventRecord2));

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        protected EventRecord2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
        /// <summary>
        /// The delegate is built lazily and then cached, so the runtime can register the override
        /// callback for "ab" only once.
        /// </summary>
        static Delegate cb_ab;
#pragma warning disable 0169
        static Delegate GetAbHandler ()
        {
            if (cb_ab == null)
                cb_ab = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Ab);
            return cb_ab;
        }

        /// <summary>
        /// Java calls in here when a managed subclass overrides Run; DoNotTransfer leaves ownership
        /// of the incoming reference with the caller.
        /// </summary>
        static void n_Ab (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galvorio.Hianalytics.Reporting.EventRecord2 __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Reporting.EventRecord2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Run ();
        }
#pragma warning restore 0169

        [Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;J)V", "")]
        public unsafe EventRecord2 (string p0, string p1, string p2, string p3, long p4) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means a subclass or the runtime has already created the Java peer,
            // so creating a second one is skipped.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr utf_p0 = JNIEnv.NewString (p0);
            IntPtr utf_p1 = JNIEnv.NewString (p1);
            IntPtr utf_p2 = JNIEnv.NewString (p2);
            IntPtr utf_p3 = JNIEnv.NewString (p3);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue (utf_p0);
                __args [1] = new JniArgumentValue (utf_p1);
                __args [2] = new JniArgumentValue (utf_p2);
                __args [3] = new JniArgumentValue (utf_p3);
                // The last argument is a Java long (J) and is passed by value, so it needs no
                // local reference and no cleanup.
                __args [4] = new JniArgumentValue (p4);
                // Start and Finish bracket creation of the peer: SetHandle must come between them,
                // so that callbacks made during the Java constructor can find this wrapper.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;J)V", GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;J)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (utf_p0);
                JNIEnv.DeleteLocalRef (utf_p1);
                JNIEnv.DeleteLocalRef (utf_p2);
                JNIEnv.DeleteLocalRef (utf_p3);
            }
        }

        [Register ("ab", "()V", "GetAbHandler")]
        public virtual unsafe void Run ()
        {
            // Virtual dispatch runs a Java-side override if there is one; a managed override comes
            // back in through n_Ab.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("ab.()V", this, null);
        }

    }
}
