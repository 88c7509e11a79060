/*
 * Declares the managed view of a Java interface that also extends Android's IInterface, so an
 * implementation can be handed out as a binder. Each Register pairs a Java method name and JNI
 * signature with a handler in the invoker type. The runtime uses that invoker both to call a Java
 * implementation from C# and to route Java calls to a managed implementation.
 */
using System;
using Android.Runtime;
using Android.OS;

namespace CN.Jiguang.Android
{
	[Register("cn/jiguang/android/IDataShare", "", "CN.Jiguang.Android.IDataShareInvoker")]
	public interface IDataShare : global::Android.OS.IInterface, global::Android.Runtime.IJavaObject
	{
		/// <summary>
		/// The handler strings name the method and the assembly-qualified invoker type, so renaming
		/// the assembly or the invoker breaks the binding.
		/// </summary>
		[Register ("bind", "(Lcn/jiguang/android/IDataShare;Ljava/lang/String;)Ljava/lang/String;", "GetBind_Lcn_jiguang_android_IDataShare_Ljava_lang_String_Handler:CN.Jiguang.Android.IDataShareInvoker, BrateVo")]
		string Bind (global::CN.Jiguang.Android.IDataShare? p0, string? p1);

		[Register ("execute", "(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;)Landroid/os/Bundle;", "GetExecute_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Handler:CN.Jiguang.Android.IDataShareInvoker, BrateVo")]
		global::Android.OS.Bundle? Execute (string? p0, string? p1, global::Android.OS.Bundle? p2);

		[Register ("getBinderByType", "(Ljava/lang/String;Ljava/lang/String;)Landroid/os/IBinder;", "GetGetBinderByType_Ljava_lang_String_Ljava_lang_String_Handler:CN.Jiguang.Android.IDataShareInvoker, BrateVo")]
		global::Android.OS.IBinder? GetBinderByType (string? p0, string? p1);

		[Register ("onAction", "(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;)V", "GetOnAction_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Handler:CN.Jiguang.Android.IDataShareInvoker, BrateVo")]
		void OnAction (string? p0, string? p1, global::Android.OS.Bundle? p2);
	}
}
