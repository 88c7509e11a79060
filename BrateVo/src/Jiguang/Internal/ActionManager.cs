/*
 * Exposes the Java class cn/jiguang/internal/ActionManager to C# over JNI. Every member goes
 * through the shared _members table: static calls return a wrapped singleton and a wrapped string
 * map, and instance calls pack their arguments into JNI argument arrays before invoking the Java
 * virtual method. Each n_ method is the way back in: when Java calls an overridable method, it
 * unwraps the raw handles and calls the managed virtual, so a C# override runs. The delegates for
 * those n_ methods are built lazily by the handler getters named in each Register attribute and
 * then cached in static fields.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CN.Jiguang.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='ActionManager']"
	[global::Android.Runtime.Register ("cn/jiguang/internal/ActionManager", DoNotGenerateAcw=true)]
	public class ActionManager : global::Java.Lang.Object {
		/// <summary>
		/// Resolves to the same Java class handle as ThresholdClass, read from the shared _members
		/// table.
		/// </summary>
		internal static new System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member table to the Java.Lang.Object base, so the base's own lookups
		/// resolve against cn/jiguang/internal/ActionManager.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, identifies this class's Java class and managed type to the
		/// runtime base class.
		/// </summary>
		protected override System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// _members is created once for the type and resolves members by the "name.(signature)"
		/// keys used below; the IntPtr constructor wraps an existing Java object, and the transfer
		/// argument decides whether this wrapper takes over that reference.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cn/jiguang/internal/ActionManager", typeof (ActionManager));  protected ActionManager (System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='ActionManager']/constructor[@name='ActionManager' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ActionManager ()
			: base (System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object already exists, so returning here
			// avoids creating a second one.
			if (Handle != System.IntPtr.Zero) {
				return;
			}

			try {
				// Passing this.GetType() lets a managed subclass be created under its own type
				// rather than only as ActionManager.
				global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
		// The handle has to be set before FinishCreateInstance runs the ()V constructor, because
		// that call needs this wrapper bound to the new object; TransferLocalRef makes the wrapper
		// own the local reference.
		SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='ActionManager']/method[@name='getActionMap' and count(parameter)=0]"
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ActionMap {
			[global::Android.Runtime.Register ("getActionMap", "()Ljava/util/HashMap;", "")]
			get {
				try {
				// Calls the static getActionMap each time the property is read, so the wrapper
				// reflects the Java map at that moment rather than a cached copy.
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("getActionMap.()Ljava/util/HashMap;", null);
						// TransferLocalRef gives the returned local reference to the
						// JavaDictionary wrapper, which then owns it; keys and values are read as
						// strings.
						return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					
				} finally {
				}
			}
		}


		/// <summary>
		/// Each read calls the static getInstance, and GetObject returns a managed wrapper around
		/// whatever object Java hands back.
		/// </summary>
		public static unsafe global::CN.Jiguang.Internal.ActionManager Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='ActionManager']/method[@name='getInstance' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getInstance", "()Lcn/jiguang/internal/ActionManager;", "")]
			get {
				try {
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lcn/jiguang/internal/ActionManager;", null);
						return global::Java.Lang.Object.GetObject<global::CN.Jiguang.Internal.ActionManager>(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the callback delegate once built, so repeated registrations reuse one delegate
		/// instead of creating a new one each time.
		/// </summary>
		static Delegate cb_addAction_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAddAction_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Built on first request only; the Register attribute on AddAction names this getter
			// so the runtime can obtain the callback.
			if (cb_addAction_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addAction_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddAction_Ljava_lang_String_Ljava_lang_String_);
			return cb_addAction_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java. The handles arrive with DoNotTransfer because Java still owns
		/// those references.
		/// </summary>
		static void n_AddAction_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::CN.Jiguang.Internal.ActionManager __this = global::Java.Lang.Object.GetObject<global::CN.Jiguang.Internal.ActionManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Dispatching to the virtual AddAction means a managed override receives the call;
			// without an override it calls straight back into Java.
			__this.AddAction (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='ActionManager']/method[@name='addAction' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("addAction", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAddAction_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void AddAction (string p0, string p1)
		{
			// Both strings become JNI local references that the finally block deletes, even if the
			// invocation throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				// Arguments sit in a stack buffer in the same order as the Java signature: p0
				// first, p1 second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addAction.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate cb_handleMessage_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetHandleMessage_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_handleMessage_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_handleMessage_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_HandleMessage_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_);
			return cb_handleMessage_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_;
		}

		static void n_HandleMessage_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// The context, string and object are unwrapped without taking ownership; a null handle
			// for p2 reaches HandleMessage as the Java null object.
			global::CN.Jiguang.Internal.ActionManager __this = global::Java.Lang.Object.GetObject<global::CN.Jiguang.Internal.ActionManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.HandleMessage (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='ActionManager']/method[@name='handleMessage' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("handleMessage", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Object;)V", "GetHandleMessage_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe void HandleMessage (global::Android.Content.Context p0, string p1, global::Java.Lang.Object p2)
		{
			// Only the string needs a new local reference; p0 and p2 already carry handles of
			// their own.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null context is sent as IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("handleMessage.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Object;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				// Only the raw handles go to Java, so KeepAlive stops p0 and p2 from being
				// collected and released before the call returns.
				GC.KeepAlive (p0);
				GC.KeepAlive (p2);
			}
		}

		static Delegate cb_loadPInfo;
#pragma warning disable 0169
		static Delegate GetLoadPInfoHandler ()
		{
			if (cb_loadPInfo == null)
				cb_loadPInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_LoadPInfo);
			return cb_loadPInfo;
		}

		/// <summary>
		/// The managed dictionary that LoadPInfo returns must become a Java Map, so
		/// ToLocalJniHandle hands Java a local reference it can use as the return value.
		/// </summary>
		static IntPtr n_LoadPInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::CN.Jiguang.Internal.ActionManager __this = global::Java.Lang.Object.GetObject<global::CN.Jiguang.Internal.ActionManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Android.OS.Bundle>.ToLocalJniHandle (__this.LoadPInfo ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='ActionManager']/method[@name='loadPInfo' and count(parameter)=0]"
		[global::Android.Runtime.Register ("loadPInfo", "()Ljava/util/Map;", "GetLoadPInfoHandler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Android.OS.Bundle> LoadPInfo ()
		{
			try {
				// Dispatches virtually, so a Java subclass's loadPInfo implementation is the one
				// that runs.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("loadPInfo.()Ljava/util/Map;", this, null);
				// Wraps the Java Map as Integer-to-Bundle entries and takes ownership of its local
				// reference.
				return global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, global::Android.OS.Bundle>.FromJniHandle(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_wrapSdkVersionInfo_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetWrapSdkVersionInfo_Lorg_json_JSONObject_Handler ()
		{
			if (cb_wrapSdkVersionInfo_Lorg_json_JSONObject_ == null)
				cb_wrapSdkVersionInfo_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_WrapSdkVersionInfo_Lorg_json_JSONObject_);
			return cb_wrapSdkVersionInfo_Lorg_json_JSONObject_;
		}

		static bool n_WrapSdkVersionInfo_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CN.Jiguang.Internal.ActionManager __this = global::Java.Lang.Object.GetObject<global::CN.Jiguang.Internal.ActionManager> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The JSON object is unwrapped without ownership and passed to the virtual method,
			// whose bool result goes straight back to Java.
			global::Org.Json.JSONObject p0 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.WrapSdkVersionInfo (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jiguang.internal']/class[@name='ActionManager']/method[@name='wrapSdkVersionInfo' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("wrapSdkVersionInfo", "(Lorg/json/JSONObject;)Z", "GetWrapSdkVersionInfo_Lorg_json_JSONObject_Handler")]
		public virtual unsafe bool WrapSdkVersionInfo (global::Org.Json.JSONObject p0)
		{
			// The key pairs the Java method name with its descriptor, so an overload with a
			// different parameter list would not be matched.
			const string __id = "wrapSdkVersionInfo.(Lorg/json/JSONObject;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null JSONObject is passed to Java as null rather than rejected on the managed
				// side.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps p0 reachable until the Java call has finished with its handle.
				GC.KeepAlive (p0);
			}
		}

	}
}
