/*
 * Wraps the Java class registered as cn/asus/push/a and acts as the Parcelable creator for
 * DataBuffer. CreateFromParcel builds a new DataBuffer from the given Parcel. NewArray returns an
 * empty typed array. Instances only come from existing Java handles.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace CN.Asus.Push 
{
	[Register ("cn/asus/push/a", DoNotGenerateAcw=true)]
    public sealed class DataBufferCreator : Java.Lang.Object, IParcelableCreator {
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/asus/push/a", typeof (DataBufferCreator));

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

		internal DataBufferCreator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public Java.Lang.Object CreateFromParcel (Parcel source) 
        {
			return new DataBuffer (source);
		}

		public Java.Lang.Object[] NewArray (int size) 
        {
            // Every slot starts as null; array covariance lets it be returned as
            // Java.Lang.Object[], and a negative size throws.
            DataBuffer[] result = new DataBuffer[size];
            Java.Lang.Object[] array = result;
			return array;
		}
	}
}
