/*
 * Binds an abstract Java broadcast receiver so managed code can subclass it and handle push
 * messages. The Java class names four of its methods a and tells them apart only by JNI signature;
 * here they map to OnMessage, OnTextMessage, OnPayloadMessage and HandleIntent. When Java calls an
 * overridable one on a managed subclass, the matching n_ method turns the JNI handles into managed
 * objects and calls the C# override. The Get…Handler methods create those delegates once and cache
 * them in the cb_ fields. PushMessageReceiverInvoker covers Java instances with no managed
 * subclass and forwards the two abstract methods back to Java.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;
using CN.Jpush.Android.Core;

namespace CN.Jiguang.Push.Asus {
	[Register ("cn/jiguang/push/asus/PushMessageReceiver", DoNotGenerateAcw=true)]
    public abstract class PushMessageReceiver : BroadcastReceiver {
		/// <summary>
		/// Shared JNI lookup table for this class; the invoker keeps its own so that its
		/// ThresholdType names the invoker type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/jiguang/push/asus/PushMessageReceiver", typeof (PushMessageReceiver));

		static Delegate cb_a_Landroid_content_Context_Lcn_jpush_android_c_a_;
		static Delegate cb_a_Landroid_content_Context_Ljava_lang_String_;
		static Delegate cb_a_Landroid_content_Context_JLjava_lang_String_Ljava_lang_String_;
		static Delegate cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java receiver; subclasses and the invoker construct through this.
		/// </summary>
		protected PushMessageReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe PushMessageReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A set handle means the Java receiver already exists and the runtime is now building
			// its managed side.
			if (Handle != IntPtr.Zero)
				return;

			// The handle is attached to this wrapper between creating the Java object and
			// finishing its construction.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register ("a", "(Landroid/content/Context;Lcn/jpush/android/c/a;)V", "GetA_Landroid_content_Context_Lcn_jpush_android_c_a_Handler")]
        public abstract void OnMessage(Context p0, PushAction p1);

		[Register ("a", "(Landroid/content/Context;Ljava/lang/String;)V", "GetA_Landroid_content_Context_Ljava_lang_String_Handler")]
        public abstract void OnTextMessage(Context p0, string p1);

		/// <summary>
		/// The empty connector means Java never calls back into managed code here. The call below
		/// is nonvirtual, so it always runs this Java class's own a(Context, Intent), even on a
		/// subclass.
		/// </summary>
		[Register ("a", "(Landroid/content/Context;Landroid/content/Intent;)V", "")]
		protected unsafe void HandleIntent (Context p0, Intent p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("a.(Landroid/content/Context;Landroid/content/Intent;)V", this, __args);
		}

		static Delegate GetA_Landroid_content_Context_Lcn_jpush_android_c_a_Handler ()
		{
			// Created once and reused; Java passes references it still owns, hence DoNotTransfer
			// in the n_ method.
			if (cb_a_Landroid_content_Context_Lcn_jpush_android_c_a_ == null)
				cb_a_Landroid_content_Context_Lcn_jpush_android_c_a_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_OnMessage_Landroid_content_Context_Lcn_jpush_android_c_a_));
			return cb_a_Landroid_content_Context_Lcn_jpush_android_c_a_;
		}

		static void n_OnMessage_Landroid_content_Context_Lcn_jpush_android_c_a_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<PushMessageReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var context = Java.Lang.Object.GetObject<Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second argument becomes a PushAction wrapper; a null handle gives null.
			var action = Java.Lang.Object.GetObject<PushAction> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnMessage (context, action);
		}

		static Delegate GetA_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			if (cb_a_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_a_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_OnTextMessage_Landroid_content_Context_Ljava_lang_String_));
			return cb_a_Landroid_content_Context_Ljava_lang_String_;
		}

		static void n_OnTextMessage_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<PushMessageReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var context = Java.Lang.Object.GetObject<Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer copies the text but leaves the caller's reference alone.
			string text = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnTextMessage (context, text);
		}

		static Delegate GetA_Landroid_content_Context_JLjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_a_Landroid_content_Context_JLjava_lang_String_Ljava_lang_String_ == null)
				cb_a_Landroid_content_Context_JLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, long, IntPtr, IntPtr> (n_OnPayloadMessage_Landroid_content_Context_JLjava_lang_String_Ljava_lang_String_));
			return cb_a_Landroid_content_Context_JLjava_lang_String_Ljava_lang_String_;
		}

		static void n_OnPayloadMessage_Landroid_content_Context_JLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2, IntPtr native_p3)
		{
			var __this = Java.Lang.Object.GetObject<PushMessageReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var context = Java.Lang.Object.GetObject<Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The long arrives unchanged as a JNI primitive; only the context and the two strings
			// need converting.
			string first = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string second = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnPayloadMessage (context, p1, first, second);
		}

		[Register ("a", "(Landroid/content/Context;JLjava/lang/String;Ljava/lang/String;)V", "GetA_Landroid_content_Context_JLjava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void OnPayloadMessage(Context p0, long p1, string p2, string p3) {
			// Both strings are created before the try block so the finally block always deletes
			// them.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// On a managed subclass this runs the Java implementation directly rather than
				// re-dispatching, so an override that calls base does not recurse.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("a.(Landroid/content/Context;JLjava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}
        }

		static Delegate GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler ()
		{
			if (cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ == null)
				cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_OnReceive_Landroid_content_Context_Landroid_content_Intent_));
			return cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
		}

		static void n_OnReceive_Landroid_content_Context_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<PushMessageReceiver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var context = Java.Lang.Object.GetObject<Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			var intent = Java.Lang.Object.GetObject<Intent> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Routes Java's onReceive to the C# override, which may call base to reach the Java
			// logic.
			__this.OnReceive (context, intent);
		}

		[Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void OnReceive(Android.Content.Context p0, Android.Content.Intent p1) {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
			// Same threshold rule as the other virtual calls: from a subclass this reaches the
			// Java onReceive, not the managed override again.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onReceive.(Landroid/content/Context;Landroid/content/Intent;)V", this, __args);
		}
    }

	[Register ("cn/jiguang/push/asus/PushMessageReceiver", DoNotGenerateAcw=true)]
	internal class PushMessageReceiverInvoker : PushMessageReceiver {
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/jiguang/push/asus/PushMessageReceiver", typeof (PushMessageReceiverInvoker));

		public PushMessageReceiverInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Points threshold checks at the invoker type, so its calls count as the exact peer type
		/// and dispatch virtually in Java.
		/// </summary>
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("a", "(Landroid/content/Context;Lcn/jpush/android/c/a;)V", "GetA_Landroid_content_Context_Lcn_jpush_android_c_a_Handler")]
		public override unsafe void OnMessage (Context p0, PushAction p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				// InvokeAbstractVoidMethod dispatches virtually, so the Java object's own
				// implementation runs.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("a.(Landroid/content/Context;Lcn/jpush/android/c/a;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
				// Both wrappers stay alive until the Java call returns, so their handles are not
				// released mid-call.
				GC.KeepAlive (p1);
			}
		}

		[Register ("a", "(Landroid/content/Context;Ljava/lang/String;)V", "GetA_Landroid_content_Context_Ljava_lang_String_Handler")]
		public override unsafe void OnTextMessage (Context p0, string p1)
		{
			// This local string reference is freed in the finally block whether or not the Java
			// call throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("a.(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}
	}
}
