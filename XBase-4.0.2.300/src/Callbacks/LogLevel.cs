/*
 * Wraps a Java enum. Four static properties read the enum's static fields, and ValueOf and Values
 * call the enum's static methods. Every property access reads the field again over JNI and wraps
 * the returned local reference through GetObject, so the value is not cached on the managed side.
 * Only the runtime creates instances, through the internal constructor, as Java enum constants
 * cannot be created from outside.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Callbacks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='bc']"
	[Register ("com/galvorio/hianalytics/ab/cd/ab/bc", DoNotGenerateAcw=true)]
	public sealed class LogLevel : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='bc']/field[@name='ab']"
		[Register ("ab")]
		public static global::Com.Galvorio.Hianalytics.Callbacks.LogLevel Standard {
			get {
				// The key is "fieldName.typeDescriptor"; the descriptor must be this enum's own
				// JNI type or the static field lookup fails.
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Callbacks.LogLevel> (_members.StaticFields.GetObjectValue ("ab.Lcom/galvorio/hianalytics/ab/cd/ab/bc;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='bc']/field[@name='zzgetBc1']"
		[Register ("zzgetBc1")]
		public static global::Com.Galvorio.Hianalytics.Callbacks.LogLevel Detailed {
			get {
				// Same field read as Standard, using a different Java field name; the property
				// name does not come from the field name.
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Callbacks.LogLevel> (_members.StaticFields.GetObjectValue ("zzgetBc1.Lcom/galvorio/hianalytics/ab/cd/ab/bc;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='bc']/field[@name='cd']"
		[Register ("cd")]
		public static global::Com.Galvorio.Hianalytics.Callbacks.LogLevel Compact {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Callbacks.LogLevel> (_members.StaticFields.GetObjectValue ("cd.Lcom/galvorio/hianalytics/ab/cd/ab/bc;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='bc']/field[@name='de']"
		[Register ("de")]
		public static global::Com.Galvorio.Hianalytics.Callbacks.LogLevel Verbose {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Callbacks.LogLevel> (_members.StaticFields.GetObjectValue ("de.Lcom/galvorio/hianalytics/ab/cd/ab/bc;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the base Enum member, so the class handle returned is this enum's.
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

		/// <summary>
		/// Reports LogLevel as the managed type that the Java class maps to.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Field and method lookups are resolved against this Java class path.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/ab/cd/ab/bc", typeof (LogLevel));

		/// <summary>
		/// Internal because enum values only come from Java; the runtime calls this to wrap a
		/// constant it receives.
		/// </summary>
		internal LogLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='bc']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/cd/ab/bc;", "")]
		public static unsafe global::Com.Galvorio.Hianalytics.Callbacks.LogLevel ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/galvorio/hianalytics/ab/cd/ab/bc;";
			// The name is matched against Java constant names, which may differ from the managed
			// property names; Java's Enum.valueOf is case-sensitive and throws when nothing
			// matches.
			IntPtr native_name = JNIEnv.NewString (name);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// The result is converted before the argument reference is deleted, so the Java call
			// has finished with the string first.
			var __rsval = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Callbacks.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_name);
			return __rsval;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.ab.cd.ab']/class[@name='bc']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/galvorio/hianalytics/ab/cd/ab/bc;", "")]
		public static unsafe global::Com.Galvorio.Hianalytics.Callbacks.LogLevel[] Values ()
		{
			// Java's values() returns a new array in declaration order; GetArray copies it into a
			// managed array of wrappers and takes ownership of the Java array reference.
			return (global::Com.Galvorio.Hianalytics.Callbacks.LogLevel[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/galvorio/hianalytics/ab/cd/ab/bc;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Galvorio.Hianalytics.Callbacks.LogLevel));
		}

	}
}
