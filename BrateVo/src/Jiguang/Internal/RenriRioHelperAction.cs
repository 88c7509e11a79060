/*
 * Lets managed code implement the Java abstract class cn.jiguang.internal.RenriRioHelperAction,
 * whose three abstract methods Java calls back into. For each method, the Register attribute names
 * a Get…Handler method. That handler builds a delegate to the matching static n_ method on first
 * request and caches it. The n_ method turns raw JNI handles into managed objects, calls the
 * subclass override, and returns the result to Java as a new local reference. The managed
 * constructor creates the Java peer, so a subclass instance can be passed to Java code that
 * expects this class.
 */
using System;
using System.Text;
using Android.Runtime;

namespace CN.Jiguang.Internal
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='RenriRioHelperAction']"
	[global::Android.Runtime.Register ("cn/jiguang/internal/RenriRioHelperAction", DoNotGenerateAcw=true)]
	public abstract class RenriRioHelperAction : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java class resolved by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies the shared table, so inherited members resolve against
		/// cn/jiguang/internal/RenriRioHelperAction.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, lets the runtime tell this abstract binding apart from a managed
		/// subclass when it dispatches calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object reference; transfer decides whether the wrapper takes it
		/// over.
		/// </summary>
		protected RenriRioHelperAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the JNI class name to this managed type for the constructor and all lookups.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("cn/jiguang/internal/RenriRioHelperAction", typeof (RenriRioHelperAction));

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='RenriRioHelperAction']/constructor[@name='RenriRioHelperAction' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RenriRioHelperAction () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the Java peer exists, so the body exits instead of
			// creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniObjectReference o;
				// For a managed subclass, this.GetType() is the subclass, so the Java object
				// created is of that subclass's Java class rather than the abstract base.
				o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Binding the handle first lets overrides that the Java constructor calls reach
				// this managed instance.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the allocated object.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback for directHandle; it stays null until the handler below is first asked
		/// for it.
		/// </summary>
		static Delegate cb_directHandle_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and returns the same one on later requests.
		/// JNINativeWrapper.CreateDelegate wraps n_DirectHandle… so the runtime handles any
		/// exception thrown in managed code instead of letting it unwind through the JNI frame.
		/// </summary>
		static Delegate GetDirectHandle_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Handler ()
		{
			// The Func shape lists jnienv, this and the four arguments, followed by the IntPtr
			// result: seven IntPtr types in all.
			if (cb_directHandle_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ == null)
				cb_directHandle_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DirectHandle_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_);
			return cb_directHandle_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_;
		}

		static IntPtr n_DirectHandle_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			// All incoming handles belong to the Java caller, so DoNotTransfer leaves them for
			// Java to release. The this handle resolves to the managed subclass instance that Java
			// is calling.
			RenriRioHelperAction __this = global::Java.Lang.Object.GetObject<RenriRioHelperAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p3 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p3, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the subclass's DirectHandle override, since DirectHandle is abstract
			// here.
			global::Android.OS.Bundle __ret = __this.DirectHandle (p0, p1, p2, p3);
			// The Bundle from the override becomes a new local reference, which Java receives as
			// the method's return value.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for onCommonMethod, filled on first request.
		/// </summary>
		static Delegate cb_onCommonMethod_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetOnCommonMethod_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			// Five IntPtr parameters (jnienv, this, Context, String, Object) plus the IntPtr
			// result.
			if (cb_onCommonMethod_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_onCommonMethod_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnCommonMethod_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_);
			return cb_onCommonMethod_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_;
		}

		static IntPtr n_OnCommonMethod_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			RenriRioHelperAction __this = global::Java.Lang.Object.GetObject<RenriRioHelperAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The third argument is typed only as java.lang.Object, so the override receives a
			// plain Java.Lang.Object wrapper and must cast it itself.
			global::Java.Lang.Object p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object __ret = __this.OnCommonMethod (p0, p1, p2);
			// Returns the override's object to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='RenriRioHelperAction']/method[@name='directHandle' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='android.os.Bundle']]"
		[Register ("directHandle", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;)Landroid/os/Bundle;", "GetDirectHandle_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Handler")]
		public abstract global::Android.OS.Bundle DirectHandle (global::Android.Content.Context p0, string p1, string p2, global::Android.OS.Bundle p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='RenriRioHelperAction']/method[@name='onCommonMethod' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object']]"
		[Register ("onCommonMethod", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;", "GetOnCommonMethod_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public abstract global::Java.Lang.Object OnCommonMethod (global::Android.Content.Context p0, string p1, global::Java.Lang.Object p2);

		/// <summary>
		/// Cached callback for onEvent, filled on first request.
		/// </summary>
		static Delegate cb_onEvent_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Landroid_os_Bundle_arrayLjava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetOnEvent_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Landroid_os_Bundle_arrayLjava_lang_Object_Handler ()
		{
			if (cb_onEvent_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Landroid_os_Bundle_arrayLjava_lang_Object_ == null)
				cb_onEvent_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Landroid_os_Bundle_arrayLjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEvent_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Landroid_os_Bundle_arrayLjava_lang_Object_);
			return cb_onEvent_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Landroid_os_Bundle_arrayLjava_lang_Object_;
		}

		static IntPtr n_OnEvent_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Landroid_os_Bundle_arrayLjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
		{
			RenriRioHelperAction __this = global::Java.Lang.Object.GetObject<RenriRioHelperAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p4 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p4, JniHandleOwnership.DoNotTransfer);
			// The Java Object varargs array is copied into a new managed array, and the override
			// works on that copy, not on the Java array.
			global::Java.Lang.Object[] p5 = (global::Java.Lang.Object[]) global::Android.Runtime.JNIEnv.GetArray (native_p5, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Object));
			global::Java.Lang.Object __ret = __this.OnEvent (p0, p1, p2, p3, p4, p5);
			// Copies the elements back after the call, so changes the override made to p5 reach
			// the caller's Java array; this is skipped when Java passed a null array.
			if (p5 != null)
				JNIEnv.CopyArray (p5, native_p5);
			// The result object is returned to Java as a new local reference, as in the other
			// callbacks.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='RenriRioHelperAction']/method[@name='onEvent' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='android.os.Bundle'] and parameter[6][@type='java.lang.Object...']]"
		[Register ("onEvent", "(Landroid/content/Context;Ljava/lang/String;ILjava/lang/String;Landroid/os/Bundle;[Ljava/lang/Object;)Ljava/lang/Object;", "GetOnEvent_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Landroid_os_Bundle_arrayLjava_lang_Object_Handler")]
		public abstract global::Java.Lang.Object OnEvent (global::Android.Content.Context p0, string p1, int p2, string p3, global::Android.OS.Bundle p4, params global::Java.Lang.Object[] p5);
	}
}
