/*
 * Binds a Java class built from a LogLevel and a label string, with two virtual getters that
 * managed subclasses may override. Managed code reaches Java through InvokeVirtualObjectMethod.
 * Calls from Java into overrides arrive at the static n_ methods, which the runtime finds through
 * the handler name in each Register attribute. Those methods look up the managed wrapper for the
 * Java object and call its virtual method. The cb_ fields cache the JNI delegates, so each is
 * built once on first use.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Callbacks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='ab']"
	[Register ("com/galvorio/hianalytics/ab/cd/ab/ab", DoNotGenerateAcw=true)]
	public class ResultListener : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/ab/cd/ab/ab", typeof (ResultListener));

		protected ResultListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Filled lazily by GetGetLevelHandler and reused for every later registration request.
		/// </summary>
		static Delegate cb_level;
		
		static Delegate cb_label;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='ab']/constructor[@name='ab' and count(parameter)=2 and parameter[1][@type='com.galvorio.hianalytics.ab.cd.ab.bc'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Lcom/galvorio/hianalytics/ab/cd/ab/bc;Ljava/lang/String;)V", "")]
		public unsafe ResultListener (global::Com.Galvorio.Hianalytics.Callbacks.LogLevel level, string label) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this wrapper, so creating
			// a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_label = JNIEnv.NewString (label);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null level is sent as Java null.
			__args [0] = new JniArgumentValue ((level == null) ? IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
			__args [1] = new JniArgumentValue (native_label);
			// Passing GetType() lets a managed subclass get its own Java counterpart constructed
			// instead of this base class.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/galvorio/hianalytics/ab/cd/ab/bc;Ljava/lang/String;)V", GetType (), __args);
			// The handle is bound before FinishCreateInstance runs the Java constructor, so
			// callbacks made during construction can find this wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/galvorio/hianalytics/ab/cd/ab/bc;Ljava/lang/String;)V", this, __args);
			JNIEnv.DeleteLocalRef (native_label);
			// The level wrapper must outlive the Java constructor call, because only its raw
			// handle was passed.
			global::System.GC.KeepAlive (level);
		}

		static Delegate GetGetLevelHandler ()
		{
			if (cb_level == null)
				cb_level = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLevel);
			return cb_level;
		}

		static IntPtr n_GetLevel (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the reference to the Java object belongs to the calling Java frame,
			// not to this wrapper.
			global::Com.Galvorio.Hianalytics.Callbacks.ResultListener __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Callbacks.ResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference that is handed back to Java
			// as the return value.
			return JNIEnv.ToLocalJniHandle (__this.GetLevel ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='ab']/method[@name='ab' and count(parameter)=0]"
		[Register ("ab", "()Lcom/galvorio/hianalytics/ab/cd/ab/bc;", "GetGetLevelHandler")]
		public virtual unsafe global::Com.Galvorio.Hianalytics.Callbacks.LogLevel GetLevel ()
		{
			// Because the runtime dispatches on ThresholdType, an override that calls
			// base.GetLevel reaches the Java implementation instead of recursing into itself.
			return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Callbacks.LogLevel> (_members.InstanceMethods.InvokeVirtualObjectMethod ("ab.()Lcom/galvorio/hianalytics/ab/cd/ab/bc;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetLabelHandler ()
		{
			if (cb_label == null)
				cb_label = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLabel);
			return cb_label;
		}

		static IntPtr n_GetLabel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Galvorio.Hianalytics.Callbacks.ResultListener __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Callbacks.ResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString gives Java a fresh string for the override's managed result.
			return JNIEnv.NewString (__this.GetLabel ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='ab']/method[@name='bc' and count(parameter)=0]"
		[Register ("bc", "()Ljava/lang/String;", "GetGetLabelHandler")]
		public virtual unsafe string GetLabel ()
		{
			// GetString takes ownership of the returned reference and copies its characters into a
			// managed string.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("bc.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
