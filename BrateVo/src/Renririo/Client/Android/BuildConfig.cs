/*
 * Mirrors a Java build-constants class: its values are copied into managed code as const fields,
 * and the wrapper can also construct a Java instance through JNI. Construction either wraps an
 * existing handle or asks _members to allocate the Java object and run its no-argument
 * constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CN.Renririo.Client.Android {
    [Register ("cn/renririo/client/android/BuildConfig", DoNotGenerateAcw = true)]
    public sealed class BuildConfig : global::Java.Lang.Object {
        [Register ("APPLICATION_ID")]
        public const string ApplicationId = "cn.renririo.client.android";

        [Register ("BUILD_TYPE")]
        public const string BuildType = "release";

        /// <summary>
        /// Being const, this value is embedded in callers when they are built, so changing it
        /// requires rebuilding them.
        /// </summary>
        [Register ("DEBUG")]
        public const bool Debug = false;

        [Register ("FLAVOR")]
        public const string Flavor = "";

        [Register ("VERSION_CODE")]
        public const int VersionCode = 1;

        [Register ("VERSION_NAME")]
        public const string VersionName = "2.3.4";

        internal static new IntPtr class_ref {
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
        /// <summary>
        /// The runtime uses this constructor to wrap a Java reference it already holds, without
        /// creating a new Java object.
        /// </summary>
        internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        [Register (".ctor", "()V", "")]
        public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already attached, the Java object already exists and is not created a
            // second time.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniObjectReference o;
                // The Java object is allocated for the actual runtime type from GetType(), so a
                // managed subclass gets its own Java class. SetHandle adopts the returned local
                // reference before FinishCreateInstance runs the ()V constructor.
                o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        static readonly JniPeerMembers _members = new XAPeerMembers ("cn/renririo/client/android/BuildConfig", typeof (BuildConfig));
    }
}
