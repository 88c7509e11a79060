/*
 * Managed contract for a Java interface with three callbacks, each taking an Android Context and
 * one also taking a string; calls on a Java-backed instance go through the named invoker.
 */
using System;
using Android.Runtime;

namespace CN.Jiguang.Api
{
	[Register("cn/jiguang/api/JAnalyticsAction", "", "CN.Jiguang.Api.IJAnalyticsActionInvoker")]
	public interface IJAnalyticsAction : global::Android.Runtime.IJavaObject
	{
		[Register ("dispatchPause", "(Landroid/content/Context;)V", "GetDispatchPause_Landroid_content_Context_Handler:CN.Jiguang.Api.IJAnalyticsActionInvoker, BrateVo")]
		void DispatchPause (global::Android.Content.Context? p0);

		[Register ("dispatchResume", "(Landroid/content/Context;)V", "GetDispatchResume_Landroid_content_Context_Handler:CN.Jiguang.Api.IJAnalyticsActionInvoker, BrateVo")]
		void DispatchResume (global::Android.Content.Context? p0);

		[Register ("dispatchStatus", "(Landroid/content/Context;Ljava/lang/String;)V", "GetDispatchStatus_Landroid_content_Context_Ljava_lang_String_Handler:CN.Jiguang.Api.IJAnalyticsActionInvoker, BrateVo")]
		void DispatchStatus (global::Android.Content.Context? p0, string? p1);
	}
}
