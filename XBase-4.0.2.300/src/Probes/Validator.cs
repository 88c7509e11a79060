/*
 * Gives static checks that are all overloads of one Java method name: four return a boolean and
 * one returns a string. Every string argument becomes a local reference through NewString before
 * the call and is deleted in a finally block afterward. The map overload turns a managed
 * dictionary into a Java Map reference, which it frees the same way. The class keeps no state, so
 * calls are independent and can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Probes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='cd']"
	[Register ("com/galvorio/hianalytics/ab/bc/kl/cd", DoNotGenerateAcw=true)]
	public class Validator : global::Java.Lang.Object {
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
		/// The overloads differ only in JNI signature, and all resolve through this one table.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/ab/bc/kl/cd", typeof (Validator));

		/// <summary>
		/// Lets the runtime and subclasses wrap an existing Java object with the given ownership.
		/// </summary>
		protected Validator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='cd']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("ab", "(Ljava/lang/String;)Z", "")]
		public static unsafe bool Validate (string value)
		{
			// The signature in the id, not the name, picks this single-string overload.
			const string __id = "ab.(Ljava/lang/String;)Z";
			IntPtr native_value = JNIEnv.NewString (value);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_value);
			// Returns the Java boolean directly, so only the argument reference has to be freed.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			try {
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='cd']/method[@name='ab' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("ab", "(Ljava/lang/String;Ljava/lang/String;I)Z", "")]
		public static unsafe bool Validate (string key, string value, int limit)
		{
			const string __id = "ab.(Ljava/lang/String;Ljava/lang/String;I)Z";
			// Both strings are Java Strings, so swapping key and value would not be caught by the
			// signature; Java receives them in this order.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_key);
			__args [1] = new JniArgumentValue (native_value);
			// limit goes to Java unchanged as a JNI int.
			__args [2] = new JniArgumentValue (limit);
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			try {
				return __rm;
			} finally {
				// Both references are freed whatever the boolean result.
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='cd']/method[@name='ab' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("ab", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public static unsafe bool Validate (string first, string second, string third)
		{
			const string __id = "ab.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z";
			// Three String parameters of the same type: only their position tells them apart on
			// the Java side.
			IntPtr native_first = JNIEnv.NewString (first);
			IntPtr native_second = JNIEnv.NewString (second);
			IntPtr native_third = JNIEnv.NewString (third);
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_first);
			__args [1] = new JniArgumentValue (native_second);
			__args [2] = new JniArgumentValue (native_third);
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			try {
				return __rm;
			} finally {
				// Each of the three references made above is freed here.
				JNIEnv.DeleteLocalRef (native_first);
				JNIEnv.DeleteLocalRef (native_second);
				JNIEnv.DeleteLocalRef (native_third);

			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='cd']/method[@name='ab' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("ab", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string ValidateAndDescribe (string first, string second, string third, string fourth)
		{
			// This overload returns a string, so it uses InvokeObjectMethod and GetString instead
			// of a boolean call.
			const string __id = "ab.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_first = JNIEnv.NewString (first);
			IntPtr native_second = JNIEnv.NewString (second);
			IntPtr native_third = JNIEnv.NewString (third);
			IntPtr native_fourth = JNIEnv.NewString (fourth);
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (native_first);
			__args [1] = new JniArgumentValue (native_second);
			__args [2] = new JniArgumentValue (native_third);
			__args [3] = new JniArgumentValue (native_fourth);
			// The four arguments are sent in the order they are declared.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			try {
				// GetString takes ownership of the returned reference and copies its characters
				// into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// All four argument references are released after the result has been converted.
				JNIEnv.DeleteLocalRef (native_first);
				JNIEnv.DeleteLocalRef (native_second);
				JNIEnv.DeleteLocalRef (native_third);
				JNIEnv.DeleteLocalRef (native_fourth);

			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.bc.kl']/class[@name='cd']/method[@name='ab' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("ab", "(Ljava/util/Map;)Z", "")]
		public static unsafe bool ValidateMap (global::System.Collections.Generic.IDictionary<string, string> map)
		{
			const string __id = "ab.(Ljava/util/Map;)Z";
			// ToLocalJniHandle turns the managed dictionary into a local reference to a Java Map,
			// which this method owns and must free.
			IntPtr native_map = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (map);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_map);
			// Selects the Map overload, which returns a boolean.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			try {
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_map);
				// Deletes the Map reference and keeps the managed dictionary alive until the Java
				// call has returned.
				global::System.GC.KeepAlive (map);
			}
		}

	}
}
