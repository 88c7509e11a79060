/*
 * Gives four static boolean checks that are all overloads of one Java method name and differ only
 * in their JNI signatures. Each builds a stack argument array, turns any string into a local
 * reference that is freed in a finally block, and passes a context as its raw handle, kept alive
 * until the call returns. Results come back as plain booleans, so no returned reference needs
 * freeing. No state is shared between calls.
 */
using System;
using Android.Runtime;
using Android.Content;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Probes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='bc']"
	[Register ("com/galvorio/hianalytics/ab/bc/kl/bc", DoNotGenerateAcw=true)]
	public class Availability : global::Java.Lang.Object {
		/// <summary>
		/// Hides the inherited member of the same name, so the class handle returned is this Java
		/// class's.
		/// </summary>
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

		/// <summary>
		/// All four overloads resolve through this table against one Java class path.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/kl/bc", typeof (Availability));

		protected Availability (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='bc']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("ab", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsAvailable (global::Android.Content.Context context)
		{
			// The Java name is the same for every overload, so only the signature in this id picks
			// the right one.
			const string __id = "ab.(Landroid/content/Context;)Z";
			var __args = stackalloc JniArgumentValue [1];
			// A null context is sent to Java as null.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// InvokeBooleanMethod returns a managed bool, so the finally block only has to keep
			// the context alive.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			try {
				return __rm;
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='bc']/method[@name='ab' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("ab", "(Landroid/content/Context;Ljava/lang/String;)Z", "")]
		public static unsafe bool IsAvailable (global::Android.Content.Context context, string key)
		{
			const string __id = "ab.(Landroid/content/Context;Ljava/lang/String;)Z";
			// The key reference is created before the arguments and deleted in the finally block.
			IntPtr native_key = JNIEnv.NewString (key);
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_key);
			// Selects the (Context, String) overload by its signature.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			try {
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='bc']/method[@name='ab' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("ab", "(Landroid/content/Context;Ljava/lang/String;I)Z", "")]
		public static unsafe bool IsAvailable (global::Android.Content.Context context, string key, int value)
		{
			const string __id = "ab.(Landroid/content/Context;Ljava/lang/String;I)Z";
			IntPtr native_key = JNIEnv.NewString (key);
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (native_key);
			// The int goes to Java unchanged as a JNI int.
			__args [2] = new JniArgumentValue (value);
			// Selects the (Context, String, int) overload.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			try {
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='bc']/method[@name='ab' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("ab", "(Ljava/lang/String;JJ)Z", "")]
		public static unsafe bool IsAvailable (string key, long first, long second)
		{
			// This overload takes no context, so its finally block has no KeepAlive.
			const string __id = "ab.(Ljava/lang/String;JJ)Z";
			IntPtr native_key = JNIEnv.NewString (key);
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_key);
			// first and second are passed as Java longs, in the order the signature lists them.
			__args [1] = new JniArgumentValue (first);
			__args [2] = new JniArgumentValue (second);
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			try {
				return __rm;
			} finally {
				// Frees the key reference after the boolean has been read.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

	}
}
