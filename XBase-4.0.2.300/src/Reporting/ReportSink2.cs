using Android.Runtime;
using System;

namespace Com.Galvorio.Hianalytics.Reporting
{
    /// <summary>
    /// Wraps a Java class whose five members can each be overridden from managed code through the
    /// registered callbacks below.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/de/gh", DoNotGenerateAcw=true)]
    public class ReportSink2 : global::Java.Lang.Object {
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galvorio/hianalytics/ab/bc/de/gh", typeof (ReportSink2));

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

        protected ReportSink2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [Register (".ctor", "()V", "")]
        public unsafe ReportSink2 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The finally block is empty because the no-argument constructor creates no temporary
            // references.
            try {
                var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        [Register("ab", "()Lcom/galvorio/hianalytics/ab/bc/de/gh;", "")]
        public static unsafe global::Com.Galvorio.Hianalytics.Reporting.ReportSink2 CreateDefault ()
        {
            // Static factory; whatever Java returns is wrapped, and a null reference from Java
            // comes back as null.
            return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Reporting.ReportSink2> (_members.StaticMethods.InvokeObjectMethod ("ab.()Lcom/galvorio/hianalytics/ab/bc/de/gh;", null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_bc;
#pragma warning disable 0169
        static Delegate GetBcHandler ()
        {
            if (cb_bc == null)
                cb_bc = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Bc);
            return cb_bc;
        }

        static void n_Bc (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galvorio.Hianalytics.Reporting.ReportSink2 __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Reporting.ReportSink2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Flush ();
        }
#pragma warning restore 0169

        [Register ("bc", "()V", "GetBcHandler")]
        public virtual unsafe void Flush ()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod ("bc.()V", this, null);
        }

        static Delegate cb_cd;
#pragma warning disable 0169
        static Delegate GetCdHandler ()
        {
            if (cb_cd == null)
                cb_cd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Cd);
            return cb_cd;
        }

        static IntPtr n_Cd (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galvorio.Hianalytics.Reporting.ReportSink2 __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Reporting.ReportSink2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed string is turned into a new local reference, which becomes the return
            // value that Java receives.
            return JNIEnv.NewString (__this.GetName ());
        }
#pragma warning restore 0169

        [Register ("cd", "()Ljava/lang/String;", "GetCdHandler")]
        public virtual unsafe string GetName ()
        {
            // TransferLocalRef frees the returned local reference after the string has been
            // copied; a null Java string comes back as null.
            return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("cd.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_de;
#pragma warning disable 0169
        static Delegate GetDeHandler ()
        {
            if (cb_de == null)
                cb_de = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_De);
            return cb_de;
        }

        static IntPtr n_De (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galvorio.Hianalytics.Reporting.ReportSink2 __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Reporting.ReportSink2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.GetLabel ());
        }
#pragma warning restore 0169

        [Register ("de", "()Ljava/lang/String;", "GetDeHandler")]
        public virtual unsafe string GetLabel ()
        {
            return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("de.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_ef;
#pragma warning disable 0169
        static Delegate GetEfHandler ()
        {
            if (cb_ef == null)
                cb_ef = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_Ef);
            return cb_ef;
        }

        /// <summary>
        /// A long return is marshalled by value, so unlike the string callbacks it creates no
        /// reference.
        /// </summary>
        static long n_Ef (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Galvorio.Hianalytics.Reporting.ReportSink2 __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Reporting.ReportSink2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.GetTimestamp ();
        }
#pragma warning restore 0169

        [Register ("ef", "()J", "GetEfHandler")]
        public virtual unsafe long GetTimestamp ()
        {
            return _members.InstanceMethods.InvokeVirtualInt64Method ("ef.()J", this, null);
        }

    }
}
