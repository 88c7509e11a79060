using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;

namespace Com.Galvorio.Hianalytics.Reporting
{
    /// <summary>
    /// Binds this managed type to the Java class named in the attribute; DoNotGenerateAcw means no
    /// Java callable wrapper is generated, so the Java class must already exist in the app.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/de/de", DoNotGenerateAcw=true)]
    public class ConfigProvider : global::Java.Lang.Object {
        /// <summary>
        /// One shared member table per type resolves and caches the Java class and its method IDs
        /// by the JNI name and signature strings used below, so each string must match the Java
        /// side exactly.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galvorio/hianalytics/ab/bc/de/de", typeof (ConfigProvider));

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

        /// <summary>
        /// Used when Java hands back an existing object; transfer says whether this wrapper takes
        /// over the incoming reference.
        /// </summary>
        protected ConfigProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [Register("ab", "()Lcom/galvorio/hianalytics/ab/bc/cd/bc/ef;", "")]
        protected static unsafe global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder GetSettings ()
        {
            // The call returns a local reference; TransferLocalRef lets the wrapper take it over,
            // so it is not deleted here.
            return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Bridge.ReportBuilder> (_members.StaticMethods.InvokeObjectMethod ("ab.()Lcom/galvorio/hianalytics/ab/bc/cd/bc/ef;", null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("ab", "(Ljava/lang/String;Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/ef/ab;", "")]
        protected static unsafe global::Com.Galvorio.Hianalytics.AB.EF.EntryMap GetEntry (string p0, string p1)
        {
            // Each string is copied into a new Java local reference, and the finally block deletes
            // them whether the call succeeds or throws.
            IntPtr utf_p0 = JNIEnv.NewString (p0);
            IntPtr utf_p1 = JNIEnv.NewString (p1);
            try {
                // The stack buffer only lives for this call, so the argument array must not be
                // kept past the return.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (utf_p0);
                __args [1] = new JniArgumentValue (utf_p1);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("ab.(Ljava/lang/String;Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/ef/ab;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.AB.EF.EntryMap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (utf_p0);
                JNIEnv.DeleteLocalRef (utf_p1);
            }
        }

        /// <summary>
        /// Four strings are passed in declared order; swapping them would only be caught by the
        /// Java side, because the signature checks types, not meaning.
        /// </summary>
        [Register("ab", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/ef/bc;", "")]
        protected static unsafe global::Com.Galvorio.Hianalytics.AB.EF.EntryDetail GetEntryWithDetails (string p0, string p1, string p2, string p3)
        {
            IntPtr utf_p0 = JNIEnv.NewString (p0);
            IntPtr utf_p1 = JNIEnv.NewString (p1);
            IntPtr utf_p2 = JNIEnv.NewString (p2);
            IntPtr utf_p3 = JNIEnv.NewString (p3);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (utf_p0);
                __args [1] = new JniArgumentValue (utf_p1);
                __args [2] = new JniArgumentValue (utf_p2);
                __args [3] = new JniArgumentValue (utf_p3);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("ab.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/ef/bc;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.AB.EF.EntryDetail> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (utf_p0);
                JNIEnv.DeleteLocalRef (utf_p1);
                JNIEnv.DeleteLocalRef (utf_p2);
                JNIEnv.DeleteLocalRef (utf_p3);
            }
        }

        /// <summary>
        /// The returned Java map is wrapped as a dictionary view over the same Java object rather
        /// than copied, so later changes on the Java side show through it.
        /// </summary>
        [Register("bc", "(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "")]
        protected static unsafe global::System.Collections.Generic.IDictionary<string, string> GetValues (string p0, string p1)
        {
            IntPtr utf_p0 = JNIEnv.NewString (p0);
            IntPtr utf_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (utf_p0);
                __args [1] = new JniArgumentValue (utf_p1);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("bc.(Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", __args);
                return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (utf_p0);
                JNIEnv.DeleteLocalRef (utf_p1);
            }
        }

    }
}
