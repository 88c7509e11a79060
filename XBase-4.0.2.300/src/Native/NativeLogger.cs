/*
 * Exposes static methods of a Java class to managed code. There is no public constructor and no
 * callback, so each member is a one-way call from managed code into Java. Each method turns its
 * string arguments into JNI local references, invokes the static Java method chosen by name and
 * signature through _members, and deletes those references in a finally block. Java names are
 * reused across overloads, so the signature string decides which method runs.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Galvorio.Hianalytics.Native
{
    [Register("com/galvorio/hianalytics/ab/bc/ef/ab", DoNotGenerateAcw = true)]
    public class NativeLogger : Java.Lang.Object
    {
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

        /// <summary>
        /// Only the runtime can use this, to wrap an existing Java instance; there is no public
        /// constructor.
        /// </summary>
        protected NativeLogger(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("ab", "(I)V", "")]
        public static unsafe void Initialize(int p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0);
            // Static calls have no receiver, so only the argument pointer is passed.
            _members.StaticMethods.InvokeVoidMethod("ab.(I)V", args);
        }

        /// <summary>
        /// Shares the Java name ab with Initialize and the array overload; the two-string signature
        /// selects this one.
        /// </summary>
        [Register("ab", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void Write(string p0, string p1)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                _members.StaticMethods.InvokeVoidMethod("ab.(Ljava/lang/String;Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// The params array maps to a Java Object[] third argument; C# picks this overload whenever
        /// extra arguments follow the two strings.
        /// </summary>
        [Register("ab", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "")]
        public static unsafe void Write(string p0, string p1, params Java.Lang.Object[] p2)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            // Builds a Java array from the managed one so it can travel as a single JNI argument.
            IntPtr native_p2 = JNIEnv.NewArray<Java.Lang.Object>(p2);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                args[2] = new JniArgumentValue(native_p2);
                _members.StaticMethods.InvokeVoidMethod("ab.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
                // When an array was supplied, its elements are copied back from the Java array so
                // changes made by the Java method show up in p2, and then the local reference is
                // released. GC.KeepAlive holds p2 until that copy is done.
                if (p2 != null)
                {
                    JNIEnv.CopyArray<Java.Lang.Object>(native_p2, p2);
                    JNIEnv.DeleteLocalRef(native_p2);
                    GC.KeepAlive(p2);
                }
            }
        }

        /// <summary>
        /// Calls the static Java bc; p0 and p1 keep the order of the Java parameters.
        /// </summary>
        [Register("bc", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void SetTag(string p0, string p1)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                _members.StaticMethods.InvokeVoidMethod("bc.(Ljava/lang/String;Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        [Register("cd", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void SetSession(string p0, string p1)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                _members.StaticMethods.InvokeVoidMethod("cd.(Ljava/lang/String;Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        [Register("de", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void ClearProperty(string p0, string p1)
        {
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(native_p1);
                _members.StaticMethods.InvokeVoidMethod("de.(Ljava/lang/String;Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// All the static calls above resolve their Java methods through this table, so its class
        /// name must match the Register attribute.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/hianalytics/ab/bc/ef/ab", typeof(NativeLogger));
    }
}
