/*
 * Binds a single-method Java callback interface whose onFinish receives one int, JNI type code I.
 */
using Android.Runtime;

namespace CN.Jiguang.Api
{
	[Register("cn/jiguang/api/ReportCallBack", "", "CN.Jiguang.Api.IReportCallBackInvoker")]
	public interface IReportCallBack : global::Android.Runtime.IJavaObject
	{
		[Register ("onFinish", "(I)V", "GetOnFinish_IHandler:CN.Jiguang.Api.IReportCallBackInvoker, BrateVo")]
		void OnFinish (int p0);
	}
}
