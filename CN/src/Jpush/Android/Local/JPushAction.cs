/*
 * Wraps a Java object of the abstract class cn/jpush/android/local/JPushAction so managed code can
 * call its abstract methods through JNI. Each override follows one pattern. First it turns managed
 * arguments into JNI values: strings and sets become new local references, peers pass their
 * Handle, and null becomes IntPtr.Zero. It packs these into a stack-allocated array in signature
 * order and calls the Java method by its "name.signature" key through the shared _members table.
 * Any returned reference is wrapped as a managed peer. A finally block then releases the
 * references it created and keeps the argument peers alive. No state is kept between calls apart
 * from the cached _members.
 */
using System;

#pragma warning disable 1591

namespace CN.Jpush.Android.Local {
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']"
	[global::Android.Runtime.Register ("cn/jpush/android/local/JPushAction", DoNotGenerateAcw=true)]
	internal class JPushActionInvoker : global::CN.Jpush.Android.Local.JPushAction {
		/// <summary>
		/// Wraps an existing Java reference rather than creating a Java object; transfer decides
		/// whether this wrapper takes over the reference in handle or leaves it with the caller.
		/// </summary>
		public JPushActionInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Shared by every instance: it resolves the Java class and caches the method IDs looked up
		/// from the "name.signature" keys below, so each method is resolved once. A key that does
		/// not match the Java declaration exactly fails at call time, not at startup.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cn/jpush/android/local/JPushAction", typeof (JPushActionInvoker));
		
		/// <summary>
		/// Makes member lookups done by the base classes use this Java class's table instead of the
		/// base type's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the managed type registered with _members, which the base Java.Lang.Object reads
		/// for this bound type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='beforLogin' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("beforLogin", "(Landroid/content/Context;Ljava/lang/String;ILjava/lang/String;)Ljava/lang/Object;", "GetBeforLogin_Landroid_content_Context_Ljava_lang_String_ILjava_lang_String_Handler")]
		public override unsafe global::Java.Lang.Object BeforLogin (global::Android.Content.Context p0, string p1, int p2, string p3)
		{
			// Each string argument needs its own Java string. These are local references owned by
			// this method and deleted in finally, so repeated calls on a long-lived thread do not
			// fill the local reference table.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				// Four slots in the same order as the JNI signature (Context, String, int,
				// String). A count or order that differs from the signature would hand Java wrong
				// values.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				// A null Context is sent as IntPtr.Zero, which Java receives as null; otherwise
				// the peer's existing handle is passed and no new reference is made.
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				// The int is passed by value, so there is nothing to release for it.
				__args [2] = new global::Java.Interop.JniArgumentValue (p2);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_p3);
				// The method is abstract on JPushAction, so this always dispatches virtually to
				// the implementation in the Java class of the wrapped object.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("beforLogin.(Landroid/content/Context;Ljava/lang/String;ILjava/lang/String;)Ljava/lang/Object;", this, __args);
				// TransferLocalRef hands the returned local reference to the new or reused managed
				// peer, which becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so both string references are freed on
				// every path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				// Keeps p0 reachable until the JNI call has returned; otherwise its managed peer
				// could be collected and its handle released while Java still uses it.
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='getPopWinActivity' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getPopWinActivity", "(Landroid/content/Context;)Lcn/jpush/android/local/ProxyActivityAction;", "GetGetPopWinActivity_Landroid_content_Context_Handler")]
		public override unsafe global::CN.Jpush.Android.Local.ProxyActivityAction GetPopWinActivity (global::Android.Content.Context p0)
		{
			try {
				// One slot for the single Context argument; it reuses the peer's handle, so there
				// is nothing to delete afterwards.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPopWinActivity.(Landroid/content/Context;)Lcn/jpush/android/local/ProxyActivityAction;", this, __args);
				// The returned reference is wrapped as the declared ProxyActivityAction peer type,
				// taking ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Local.ProxyActivityAction> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='getPushActivity' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getPushActivity", "(Landroid/content/Context;)Lcn/jpush/android/local/ProxyActivityAction;", "GetGetPushActivity_Landroid_content_Context_Handler")]
		public override unsafe global::CN.Jpush.Android.Local.ProxyActivityAction GetPushActivity (global::Android.Content.Context p0)
		{
			// Same shape as GetPopWinActivity; only the key differs, so the two resolve to
			// separate cached method IDs.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPushActivity.(Landroid/content/Context;)Lcn/jpush/android/local/ProxyActivityAction;", this, __args);
				return global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Local.ProxyActivityAction> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='handleAction' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("handleAction", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;", "GetHandleAction_Landroid_content_Context_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public override unsafe global::Java.Lang.Object HandleAction (global::Android.Content.Context p0, string p1, global::Java.Lang.Object p2)
		{
			// p1 is the only argument that needs a new Java string, because p2 is already a Java
			// object.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				// p2 passes its own Handle, or IntPtr.Zero when null, with no reference created.
				__args [2] = new global::Java.Interop.JniArgumentValue (p2 == null ? IntPtr.Zero : p2.Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("handleAction.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only native_p1 was created here. p0 and p2 belong to the caller and are kept
				// alive, not deleted.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p2);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='handleNotificationIntent' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("handleNotificationIntent", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetHandleNotificationIntent_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void HandleNotificationIntent (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			// Void method: there is no returned reference to take over, so the finally block only
			// keeps the arguments alive.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// InvokeAbstractVoidMethod dispatches virtually and discards nothing, since the
				// Java signature ends in V.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("handleNotificationIntent.(Landroid/content/Context;Landroid/content/Intent;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='onJPushMessageReceive' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='cn.jpush.android.service.JPushMessageReceiver'] and parameter[3][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onJPushMessageReceive", "(Landroid/content/Context;Lcn/jpush/android/service/JPushMessageReceiver;Landroid/content/Intent;)V", "GetOnJPushMessageReceive_Landroid_content_Context_Lcn_jpush_android_service_JPushMessageReceiver_Landroid_content_Intent_Handler")]
		public override unsafe void OnJPushMessageReceive (global::Android.Content.Context p0, global::CN.Jpush.Android.Service.JPushMessageReceiver p1, global::Android.Content.Intent p2)
		{
			// Three reference arguments, all passed as existing handles, so nothing is created or
			// deleted here.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// p1 crosses as the Java object behind the managed JPushMessageReceiver peer.
				__args [1] = new global::Java.Interop.JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onJPushMessageReceive.(Landroid/content/Context;Lcn/jpush/android/service/JPushMessageReceiver;Landroid/content/Intent;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				// All three peers stay reachable until the call returns, because Java holds their
				// handles during it.
				global::System.GC.KeepAlive (p2);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='onMessage' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='cn.jpush.android.api.CustomMessage']]"
		[global::Android.Runtime.Register ("onMessage", "(Landroid/content/Context;Lcn/jpush/android/api/CustomMessage;)V", "GetOnMessage_Landroid_content_Context_Lcn_jpush_android_api_CustomMessage_Handler")]
		public override unsafe void OnMessage (global::Android.Content.Context p0, global::CN.Jpush.Android.Api.CustomMessage p1)
		{
			// Same two-reference layout as HandleNotificationIntent, with a CustomMessage peer in
			// the second slot.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onMessage.(Landroid/content/Context;Lcn/jpush/android/api/CustomMessage;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='onMultiAction' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onMultiAction", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnMultiAction_Landroid_content_Context_Landroid_content_Intent_Handler")]
		public override unsafe void OnMultiAction (global::Android.Content.Context p0, global::Android.Content.Intent p1)
		{
			// Context and Intent in signature order; a null Intent reaches Java as null.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onMultiAction.(Landroid/content/Context;Landroid/content/Intent;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='onNotifyMessageArrived' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='cn.jpush.android.api.NotificationMessage']]"
		[global::Android.Runtime.Register ("onNotifyMessageArrived", "(Landroid/content/Context;Lcn/jpush/android/api/NotificationMessage;)V", "GetOnNotifyMessageArrived_Landroid_content_Context_Lcn_jpush_android_api_NotificationMessage_Handler")]
		public override unsafe void OnNotifyMessageArrived (global::Android.Content.Context p0, global::CN.Jpush.Android.Api.NotificationMessage p1)
		{
			// The NotificationMessage peer's handle is passed as is, so Java sees the same object
			// the caller holds.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onNotifyMessageArrived.(Landroid/content/Context;Lcn/jpush/android/api/NotificationMessage;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='onNotifyMessageOpened' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='cn.jpush.android.api.NotificationMessage']]"
		[global::Android.Runtime.Register ("onNotifyMessageOpened", "(Landroid/content/Context;Lcn/jpush/android/api/NotificationMessage;)V", "GetOnNotifyMessageOpened_Landroid_content_Context_Lcn_jpush_android_api_NotificationMessage_Handler")]
		public override unsafe void OnNotifyMessageOpened (global::Android.Content.Context p0, global::CN.Jpush.Android.Api.NotificationMessage p1)
		{
			// Same argument layout as OnNotifyMessageArrived; only the method key differs.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onNotifyMessageOpened.(Landroid/content/Context;Lcn/jpush/android/api/NotificationMessage;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='onTagAliasResponse' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onTagAliasResponse", "(Landroid/content/Context;JILandroid/content/Intent;)V", "GetOnTagAliasResponse_Landroid_content_Context_JILandroid_content_Intent_Handler")]
		public override unsafe void OnTagAliasResponse (global::Android.Content.Context p0, long p1, int p2, global::Android.Content.Intent p3)
		{
			try {
				// Two primitives sit between the references: the signature JI means a Java long
				// followed by a Java int.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// C# long and Java long are both 64-bit, so p1 passes without narrowing.
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (p2);
				__args [3] = new global::Java.Interop.JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onTagAliasResponse.(Landroid/content/Context;JILandroid/content/Intent;)V", this, __args);
			} finally {
				// Only the reference arguments need keeping alive; p1 and p2 were passed by value.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p3);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.local']/class[@name='JPushAction']/method[@name='setAliasAndTags' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Set'] and parameter[4][@type='cn.jpush.android.api.CallBackParams']]"
		[global::Android.Runtime.Register ("setAliasAndTags", "(Landroid/content/Context;Ljava/lang/String;Ljava/util/Set;Lcn/jpush/android/api/CallBackParams;)V", "GetSetAliasAndTags_Landroid_content_Context_Ljava_lang_String_Ljava_util_Set_Lcn_jpush_android_api_CallBackParams_Handler")]
		public override unsafe void SetAliasAndTags (global::Android.Content.Context p0, string p1, global::System.Collections.Generic.ICollection<string> p2, global::CN.Jpush.Android.Api.CallBackParams p3)
		{
			// Both converted arguments are created before the try, and both are deleted in its
			// finally.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			// Converts p2 into a java.util.Set local reference that this method owns.
			IntPtr native_p2 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p2);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				// The Set reference goes in the slot declared as java/util/Set in the signature.
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				__args [3] = new global::Java.Interop.JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setAliasAndTags.(Landroid/content/Context;Ljava/lang/String;Ljava/util/Set;Lcn/jpush/android/api/CallBackParams;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				// Deleting native_p2 drops only the reference made here; p2 itself is kept alive
				// separately below.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p2);
				global::System.GC.KeepAlive (p3);
			}
		}
		
	}
}
