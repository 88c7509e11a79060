/*
 * Calls four static methods of one Java class from managed code, each through a single JNI static
 * call looked up in the shared _members table by "name.signature". Three return Java strings,
 * which JNIEnv.GetString turns into managed strings while taking ownership of the returned local
 * reference. The fourth returns an Android Pair, wrapped through GetObject. No state is kept
 * beyond the static peer-member table, so the calls can be made in any order.
 */
using System;
using System.Text;
using Android.Runtime;
using Android.Content;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Bindings
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='cd']"
	[Register ("com/galvorio/hianalytics/ab/cd/bc/cd", DoNotGenerateAcw=true)]
	public class ProbeReader : global::Com.Galvorio.Hianalytics.Providers.AppInfo {
		/// <summary>
		/// The `new` modifier hides the AppInfo base member of the same name, so code that asks
		/// this type for its class handle gets this Java class and not the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed
		/// type this wrapper level stands for; it uses them to decide between virtual and
		/// non-virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Every method lookup goes through this table, so the class path must match the Java class
		/// exactly or the first call fails to resolve.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/ab/cd/bc/cd", typeof (ProbeReader));

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists; transfer
		/// says whether the wrapper takes over the passed reference.
		/// </summary>
		protected ProbeReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='cd']/method[@name='cd' and count(parameter)=0]"
		[Register ("cd", "()Ljava/lang/String;", "")]
		public static unsafe string ReadCdToken ()
		{
			// A null argument pointer is passed because the Java signature has no parameters.
			return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("cd.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='cd']/method[@name='ef' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("ef", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string ReadEfToken (global::Android.Content.Context context)
		{
			const string __id = "ef.(Landroid/content/Context;)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			// A null context is sent as IntPtr.Zero, so the Java side receives null instead of the
			// call failing here.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			try {
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive stops the managed context wrapper from being collected before the Java
				// call returns, because only its raw handle was passed.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='cd']/method[@name='fg' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("fg", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string ReadFgToken (global::Android.Content.Context context)
		{
			const string __id = "fg.(Landroid/content/Context;)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			// Same null handling as ReadEfToken: a missing context reaches Java as null.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			try {
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='cd']/method[@name='gh' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("gh", "(Landroid/content/Context;)Landroid/util/Pair;", "")]
		public static unsafe global::Android.Util.Pair ReadGhPair (global::Android.Content.Context context)
		{
			const string __id = "gh.(Landroid/content/Context;)Landroid/util/Pair;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			try {
				// GetObject takes ownership of the returned local reference and wraps it as a
				// managed Pair.
				return global::Java.Lang.Object.GetObject<global::Android.Util.Pair>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

	}
}
