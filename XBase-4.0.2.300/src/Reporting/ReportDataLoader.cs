using Android.Content;
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Galvorio.Hianalytics.Reporting
{
    /// <summary>
    /// Same binding pattern as the other wrappers: the Java class must already exist because no
    /// wrapper class is generated for it.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/de/ef", DoNotGenerateAcw=true)]
    public class ReportDataLoader : global::Java.Lang.Object {
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galvorio/hianalytics/ab/bc/de/ef", typeof (ReportDataLoader));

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

        protected ReportDataLoader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [global::Android.Runtime.Register ("ab", "(Landroid/content/Context;Ljava/lang/String;)Ljava/util/Map;", "")]
        public static unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<global::Com.Galvorio.Hianalytics.Bridge.ReportHandler>> LoadData (global::Android.Content.Context p0, string p1)
        {
            IntPtr utf_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null context is passed on as a null Java reference; the Java method decides
                // what that means.
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (utf_p1);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("ab.(Landroid/content/Context;Ljava/lang/String;)Ljava/util/Map;", __args);
                // Keys are strings and each value is a Java list wrapped as a list of
                // ReportHandler; items are converted when they are read, not up front.
                return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<global::Com.Galvorio.Hianalytics.Bridge.ReportHandler>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (utf_p1);
                // KeepAlive holds the context until the native call has finished, so the collector
                // cannot finalize it and release its handle while Java is still using it.
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Same as LoadData, with a third string argument in last place.
        /// </summary>
        [global::Android.Runtime.Register ("ab", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "")]
        public static unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<global::Com.Galvorio.Hianalytics.Bridge.ReportHandler>> LoadDataByKey (global::Android.Content.Context p0, string p1, string p2)
        {
            IntPtr utf_p1 = JNIEnv.NewString (p1);
            IntPtr utf_p2 = JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (utf_p1);
                __args [2] = new JniArgumentValue (utf_p2);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("ab.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", __args);
                return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<global::Com.Galvorio.Hianalytics.Bridge.ReportHandler>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (utf_p1);
                JNIEnv.DeleteLocalRef (utf_p2);
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Java method "bc" with the same signature as LoadDataByKey; only the method name tells
        /// the two apart.
        /// </summary>
        [global::Android.Runtime.Register ("bc", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "")]
        public static unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<global::Com.Galvorio.Hianalytics.Bridge.ReportHandler>> LoadNamedData (global::Android.Content.Context p0, string p1, string p2)
        {
            IntPtr utf_p1 = JNIEnv.NewString (p1);
            IntPtr utf_p2 = JNIEnv.NewString (p2);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue (utf_p1);
                __args [2] = new JniArgumentValue (utf_p2);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("bc.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", __args);
                return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<global::Com.Galvorio.Hianalytics.Bridge.ReportHandler>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (utf_p1);
                JNIEnv.DeleteLocalRef (utf_p2);
                global::System.GC.KeepAlive (p0);
            }
        }

    }
}
