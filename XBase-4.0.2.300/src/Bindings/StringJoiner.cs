/*
 * Binds an abstract Java class whose two static methods each take two strings and return one
 * string. Each call turns both managed strings into new JNI local references, invokes the method
 * by name and signature, converts the result back, and deletes both argument references in a
 * finally block. StringJoinerInvoker is the concrete type the runtime can instantiate when it must
 * wrap a Java instance of this abstract class.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Bindings
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='de']"
	[Register ("com/galvorio/hianalytics/ab/cd/bc/de", DoNotGenerateAcw=true)]
	public abstract class StringJoiner : global::Com.Galvorio.Hianalytics.Providers.ConfigReader {
		/// <summary>
		/// Hides the ConfigReader member of the same name, so the class handle is this Java class's
		/// own.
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
		/// Used by the runtime to tell whether a call comes from this exact level or from a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The Java class path must match exactly for the static method lookups to resolve.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/ab/cd/bc/de", typeof (StringJoiner));
		/// <summary>
		/// Lets the runtime and subclasses wrap an existing Java object with the given ownership.
		/// </summary>
		protected StringJoiner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='de']/method[@name='ab' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register("ab", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string JoinWithSeparator(string first, string second)
		{
			const string __id = "ab.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
			// NewString creates local references that this method owns; the finally block below
			// frees both.
			IntPtr native_first = JNIEnv.NewString (first);
			IntPtr native_second = JNIEnv.NewString (second);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_first);
			__args [1] = new JniArgumentValue (native_second);
			// Both parameters are Java Strings, so the JNI signature cannot catch swapped
			// arguments; order in __args is the order Java receives.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			try {
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The JNI local reference table is finite, so freeing both references here matters
				// when this is called many times from one native frame.
				JNIEnv.DeleteLocalRef (native_first);
				JNIEnv.DeleteLocalRef (native_second);

			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.bc']/class[@name='de']/method[@name='bc' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register("bc", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string JoinWithPrefix(string first, string second)
		{
			const string __id = "bc.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
			// Builds its arguments exactly as JoinWithSeparator does; only the Java method name in
			// __id differs.
			IntPtr native_first = JNIEnv.NewString (first);
			IntPtr native_second = JNIEnv.NewString (second);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_first);
			__args [1] = new JniArgumentValue (native_second);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			try {
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_first);
				JNIEnv.DeleteLocalRef (native_second);

			}
		}
	}

	/// <summary>
	/// Registered under the same Java class name, so the runtime can pick this concrete subclass
	/// when it wraps a Java object typed as the abstract class.
	/// </summary>
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/ab/cd/bc/de", DoNotGenerateAcw=true)]
	internal class StringJoinerInvoker : StringJoiner {

		public StringJoinerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This table's managed peer type is the invoker itself, so ThresholdType reports
		/// StringJoinerInvoker and not the abstract base.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/ab/cd/bc/de", typeof (StringJoinerInvoker));
	}
}
