/*
 * Wraps a Java class so managed code can call four of its instance methods, and so Java can call
 * back into managed subclasses that override them. Outgoing calls go through the shared _members
 * table, which finds each Java method by name plus JNI signature. Two pairs of methods share a
 * Java name and differ only in signature. Incoming calls reach the static n_ methods, whose
 * delegates the Get...Handler connectors build on demand. Each n_ method looks up the managed peer
 * and forwards to the matching virtual method.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Galvorio.Hianalytics.Native
{
    /// <summary>
    /// DoNotGenerateAcw means no Java callable wrapper is emitted for this type itself, so the Java
    /// class named here must already exist and must match the class name given to _members.
    /// </summary>
    [Register("com/galvorio/hianalytics/ab/bc/ef/bc", DoNotGenerateAcw = true)]
    public class NativeListener : Java.Lang.Object
    {
        /// <summary>
        /// Cached callback delegates, one per overridable method; each stays null until its
        /// connector first runs, and is reused after that.
        /// </summary>
        private static Delegate cb_receiveLevel_I;
        private static Delegate cb_receiveLevelWithTags_ILjava_lang_String_Ljava_lang_String_;
        private static Delegate cb_isLevelEnabled_I;
        private static Delegate cb_receiveMessage_ILjava_lang_String_Ljava_lang_String_;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the invoke helpers which type declares these
        /// bindings. When the runtime type is a managed subclass, calls go non-virtually to the
        /// Java implementation, so an override that calls base does not loop back into itself.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java instance; transfer says whether the
        /// wrapper takes over the given reference.
        /// </summary>
        protected NativeListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe NativeListener() : base
        (System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java object already exists and this constructor is only
            // attaching the managed peer, so creating a second Java object here would leave one
            // unattached.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() lets a managed subclass instantiate its own Java class rather than
            // the base. SetHandle must take the returned local reference before
            // FinishCreateInstance, which works on this peer.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Connector named in ReceiveLevel's Register attribute; the runtime calls it when
        /// registering a managed override.
        /// </summary>
        private static Delegate GetReceiveLevel_IHandler()
        {
            if (cb_receiveLevel_I == null)
                cb_receiveLevel_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_ReceiveLevel_I));
            return cb_receiveLevel_I;
        }

        /// <summary>
        /// Resolves the managed peer for the Java receiver without taking ownership of the
        /// reference JNI passed in, then dispatches virtually so any override runs.
        /// </summary>
        private static void n_ReceiveLevel_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            Java.Lang.Object.GetObject<NativeListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ReceiveLevel(p0);
        }

        [Register("ab", "(I)V", "GetReceiveLevel_IHandler")]
        public virtual unsafe void ReceiveLevel(int p0)
        {
            // Packs the int into a one-slot argument array on the stack for the (I)V call.
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod("ab.(I)V", this, args);
        }

        private static Delegate GetReceiveLevelWithTags_ILjava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_receiveLevelWithTags_ILjava_lang_String_Ljava_lang_String_ == null)
                cb_receiveLevelWithTags_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILL_V(n_ReceiveLevelWithTags_ILjava_lang_String_Ljava_lang_String_));
            return cb_receiveLevelWithTags_ILjava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads both Java strings without taking ownership, because these local references belong
        /// to the calling Java frame.
        /// </summary>
        private static void n_ReceiveLevelWithTags_ILjava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
        {
            NativeListener listener = Java.Lang.Object.GetObject<NativeListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString(native_p2, JniHandleOwnership.DoNotTransfer);
            listener.ReceiveLevelWithTags(p0, p1, p2);
        }

        [Register("ab", "(ILjava/lang/String;Ljava/lang/String;)V", "GetReceiveLevelWithTags_ILjava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void ReceiveLevelWithTags(int p0, string p1, string p2)
        {
            // NewString creates local references that the finally block deletes even if the Java
            // call throws, so repeated calls do not fill the JNI local reference table.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(p0);
                args[1] = new JniArgumentValue(native_p1);
                args[2] = new JniArgumentValue(native_p2);
                // This signature selects the three-argument ab, separate from the one-argument ab
                // used by ReceiveLevel.
                _members.InstanceMethods.InvokeVirtualVoidMethod("ab.(ILjava/lang/String;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        private static Delegate GetIsLevelEnabled_IHandler()
        {
            if (cb_isLevelEnabled_I == null)
                cb_isLevelEnabled_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_Z(n_IsLevelEnabled_I));
            return cb_isLevelEnabled_I;
        }

        private static bool n_IsLevelEnabled_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            // The Java caller receives whatever the managed IsLevelEnabled returns.
            return Java.Lang.Object.GetObject<NativeListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsLevelEnabled(p0);
        }

        [Register("bc", "(I)Z", "GetIsLevelEnabled_IHandler")]
        public virtual unsafe bool IsLevelEnabled(int p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0);
            // Returns the boolean produced by the Java method bc with signature (I)Z.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("bc.(I)Z", this, args);
        }

        private static Delegate GetReceiveMessage_ILjava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_receiveMessage_ILjava_lang_String_Ljava_lang_String_ == null)
                cb_receiveMessage_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPILL_V(n_ReceiveMessage_ILjava_lang_String_Ljava_lang_String_));
            return cb_receiveMessage_ILjava_lang_String_Ljava_lang_String_;
        }

        private static void n_ReceiveMessage_ILjava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
        {
            NativeListener listener = Java.Lang.Object.GetObject<NativeListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString(native_p2, JniHandleOwnership.DoNotTransfer);
            listener.ReceiveMessage(p0, p1, p2);
        }

        /// <summary>
        /// Uses the same Java name bc as IsLevelEnabled and is told apart only by its
        /// string-taking, void-returning signature.
        /// </summary>
        [Register("bc", "(ILjava/lang/String;Ljava/lang/String;)V", "GetReceiveMessage_ILjava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void ReceiveMessage(int p0, string p1, string p2)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(p0);
                args[1] = new JniArgumentValue(native_p1);
                args[2] = new JniArgumentValue(native_p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod("bc.(ILjava/lang/String;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
            }
        }

        /// <summary>
        /// Holds the JNI class name and managed type that every property and call above goes
        /// through.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/hianalytics/ab/bc/ef/bc", typeof(NativeListener));
    }
}
