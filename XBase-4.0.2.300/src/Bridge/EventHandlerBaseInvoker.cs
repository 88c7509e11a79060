using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Galvorio.Hianalytics.Bridge
{
    /// <summary>
    /// Registered under the same Java class so that Java instances of the abstract type can still
    /// be wrapped in a concrete managed type.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/bc/ab", DoNotGenerateAcw=true)]
    internal class EventHandlerBaseInvoker : global::Com.Galvorio.Hianalytics.Bridge.EventHandlerBase {
        /// <summary>
        /// Has its own member table, so calls from this class bind through the invoker type.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/bc/ab", typeof (EventHandlerBaseInvoker));

        public EventHandlerBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        [Register("zzgetCd2", "()Lorg/json/JSONObject;", "GetZzgetCd2Handler")]
        public override unsafe global::Org.Json.JSONObject ToJson ()
        {
            // Calls the Java implementation of the abstract method; the runtime uses this when the
            // object was created on the Java side.
            return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (_members.InstanceMethods.InvokeAbstractObjectMethod ("zzgetCd2.()Lorg/json/JSONObject;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

    }
}
