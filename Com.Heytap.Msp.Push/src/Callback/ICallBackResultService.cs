// Missing part of this binding (the Heytap push SDK's com/heytap/msp/push/callback/ICallBackResultService,
// not the SDK itself): only the type HeytapPushManager names; no member of it is called in the repository.
using Android.Runtime;

namespace Com.Heytap.Msp.Push.Callback {

	[Register ("com/heytap/msp/push/callback/ICallBackResultService", "", "Com.Heytap.Msp.Push.Callback.ICallBackResultServiceInvoker")]
	public partial interface ICallBackResultService : IJavaObject {
	}
}
