/*
 * Lets .NET code call, and implement, a Java interface with one method, zzgetCd2, that returns a
 * JSONObject. The Register attribute on IReportSource names IReportSourceInvoker as the wrapper
 * for Java objects of that interface. The invoker checks the handle's class, keeps a global
 * reference to the object's runtime class, and calls zzgetCd2 through a method ID it looks up
 * once. In the other direction, GetZzgetCd2Handler supplies n_ZzgetCd2, which passes a Java call
 * on to GetReportData on the managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Bridge
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/interface[@name='fg']"
	[Register ("com/galvorio/hianalytics/ab/bc/cd/bc/fg", "", "Com.Galvorio.Hianalytics.Bridge.IReportSourceInvoker")]
	public interface IReportSource : IJavaObject, IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.cd.bc']/interface[@name='fg']/method[@name='zzgetCd2' and count(parameter)=0]"
		[Register ("zzgetCd2", "()Lorg/json/JSONObject;", "GetZzgetCd2Handler:Com.Galvorio.Hianalytics.Bridge.IReportSourceInvoker, XBase-4.0.2.300")]
		Org.Json.JSONObject? GetReportData ();

	}

	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/bc/cd/bc/fg", DoNotGenerateAcw=true)]
	internal class IReportSourceInvoker : global::Java.Lang.Object, IReportSource {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/cd/bc/fg", typeof (IReportSourceInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is made in the constructor,
		/// used for method lookup and by ThresholdClass, and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static IReportSource? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IReportSource> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// This check runs before the base constructor takes the handle, so an object that does
			// not implement the interface fails here with InvalidCastException.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.galvorio.hianalytics.ab.bc.cd.bc.fg"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroed so that a second Dispose does not delete the global reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IReportSourceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference, which is promoted to a global one so it
			// outlives this call; the local reference is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_zzgetCd2;
#pragma warning disable 0169
		static Delegate GetZzgetCd2Handler ()
		{
			if (cb_zzgetCd2 == null)
				cb_zzgetCd2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ZzgetCd2);
			return cb_zzgetCd2;
		}

		static IntPtr n_ZzgetCd2 (IntPtr jnienv, IntPtr native__this)
		{
			// Java's this arrives as a borrowed handle (DoNotTransfer); the result, including
			// null, goes back to Java as a new local reference.
			IReportSource __this = global::Java.Lang.Object.GetObject<Com.Galvorio.Hianalytics.Bridge.IReportSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetReportData ());
		}
#pragma warning restore 0169

		IntPtr id_zzgetCd2;
		public Org.Json.JSONObject? GetReportData ()
		{
			// The method ID is looked up on the first call and cached per instance; it stays valid
			// while class_ref is held.
			if (id_zzgetCd2 == IntPtr.Zero)
				id_zzgetCd2 = JNIEnv.GetMethodID (class_ref, "zzgetCd2", "()Lorg/json/JSONObject;");
			return global::Java.Lang.Object.GetObject<Org.Json.JSONObject> (JNIEnv.CallObjectMethod (Handle, id_zzgetCd2), JniHandleOwnership.TransferLocalRef);
		}

	}

}
