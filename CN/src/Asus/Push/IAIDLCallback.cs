// Missing part of this binding (the push SDK's AIDL interface cn/asus/push/IAIDLCallback, not the SDK
// itself), written from its one implementer, AIDLCallbackDefault.
using Android.Runtime;

namespace CN.Asus.Push {

	[Register ("cn/asus/push/IAIDLCallback", "", "CN.Asus.Push.IAIDLCallbackInvoker")]
	public partial interface IAIDLCallback : global::Android.OS.IInterface {

		[Register ("call", "(Lcn/asus/push/DataBuffer;)V", "GetCall_Lcn_asus_push_DataBuffer_Handler:CN.Asus.Push.IAIDLCallbackInvoker, CN")]
		void Call (global::CN.Asus.Push.DataBuffer p0);
	}
}
