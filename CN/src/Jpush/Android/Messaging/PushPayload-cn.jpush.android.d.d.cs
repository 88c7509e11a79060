/*
 * Wraps the Java class cn/jpush/android/d/d so .NET code can read and write its instance fields
 * and call its constructor, instance methods and static factories. Every field and method access
 * goes through the one static _members table, which finds a member by a key of the form name, dot,
 * JNI descriptor, and makes the JNI call on this object's handle. Values cross the boundary as JNI
 * local references. Strings, lists and objects are turned into fresh local references before a
 * write and freed in a finally block. Results read back are wrapped with TransferLocalRef, so the
 * wrapper takes over that reference and frees it. Each of the four virtual methods also has a
 * cached static delegate and an n_ callback, so a managed subclass override can run when Java code
 * calls that method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace CN.Jpush.Android.Messaging {


	// Metadata.xml XPath class reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']"
	[global::Android.Runtime.Register ("cn/jpush/android/d/d", DoNotGenerateAcw=true)]
	public class PushPayload : global::Java.Lang.Object, global::Java.IO.ISerializable {

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='D']"
		[global::Android.Runtime.Register ("D")]
		public  unsafe string BigPayload {
			// GetObjectValue returns a new local reference to the field's Java string. GetString
			// with TransferLocalRef copies its characters into a .NET string and then deletes that
			// reference, so repeated reads do not pile up local references. A Java null in the
			// field reads back as null.
			get {
				// The key is the Java field name D, a dot, then the descriptor Ljava/lang/String;
				// meaning java.lang.String. It must match the Java field exactly, or the lookup
				// throws instead of reading.
				const string __id = "D.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// A write goes in three steps: turn the .NET string into a new Java string local
			// reference, store it into the field, and always release the local reference in
			// finally.
			set {
				const string __id = "D.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				// The raw handle is wrapped in a JniObjectReference because SetValue's object
				// overload takes that type rather than an IntPtr.
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					// KeepAlive keeps the managed string reachable until the JNI store has
					// returned.
					global::System.GC.KeepAlive (value);
					// The field now refers to the Java string object itself, so deleting the local
					// reference does not clear the field. Skipping this step would leave one extra
					// local reference per write until the current native frame ends.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='E']"
		[global::Android.Runtime.Register ("E")]
		public  unsafe string Category {
			// Same read path as BigPayload, bound to the Java String field E; only the key ties
			// this property to that field.
			get {
				const string __id = "E.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes create a Java string for value, store it in field E, and release the
			// temporary reference afterwards.
			set {
				const string __id = "E.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='F']"
		[global::Android.Runtime.Register ("F")]
		public  unsafe string Channel {
			// Reads the Java String field F, returning a .NET copy of its text or null.
			get {
				const string __id = "F.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Follows the same create, store, release order as the other string setters, here for
			// field F.
			set {
				const string __id = "F.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='G']"
		[global::Android.Runtime.Register ("G")]
		public  unsafe string Sound {
			// Reads the String field G through the shared _members table.
			get {
				const string __id = "G.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// The finally block runs even if SetValue throws, so the local string reference is
			// freed on failure too.
			set {
				const string __id = "G.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='H']"
		[global::Android.Runtime.Register ("H")]
		public  unsafe string Ringtone {
			// Reads the String field H; each call makes a new JNI round trip, so a caller reading
			// it in a loop may want to keep the result in a local.
			get {
				const string __id = "H.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Stores value into field H; the local reference made here lives only for the duration
			// of this setter.
			set {
				const string __id = "H.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='I']"
		[global::Android.Runtime.Register ("I")]
		public  unsafe string Tag {
			// Reads the String field I.
			get {
				const string __id = "I.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			set {
				const string __id = "I.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='J']"
		[global::Android.Runtime.Register ("J")]
		public  unsafe int Badge {
			// A primitive int field: GetInt32Value returns the value directly, with no Java
			// reference to wrap or release, so this accessor needs no cleanup.
			get {
				// The key names field J with descriptor I, the JNI code for Java int, which is
				// 32-bit and has the same range as C# int.
				const string __id = "J.I";
			try {
				var __rm = _members.InstanceFields.GetInt32Value (__id, this);
				return __rm;
			} finally {
			}
			}
			// The int is passed by value to SetValue, so no conversion, KeepAlive or reference
			// release is needed.
			set {
				const string __id = "J.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='K']"
		[global::Android.Runtime.Register ("K")]
		public  unsafe string Url {
			// Reads the String field K.
			get {
				const string __id = "K.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field K; the local Java string is freed once it has been stored.
			set {
				const string __id = "K.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='L']"
		[global::Android.Runtime.Register ("L")]
		public  unsafe string Action {
			// Reads the String field L.
			get {
				const string __id = "L.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field L using the create, store, release order.
			set {
				const string __id = "L.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='M']"
		[global::Android.Runtime.Register ("M")]
		public  unsafe int Count {
			// Reads the Java int field M directly as a 32-bit value.
			get {
				const string __id = "M.I";
			try {
				var __rm = _members.InstanceFields.GetInt32Value (__id, this);
				return __rm;
			} finally {
			}
			}
			// Stores value into M unchanged; the full int range fits, since both sides are 32-bit
			// signed.
			set {
				const string __id = "M.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='N']"
		[global::Android.Runtime.Register ("N")]
		public  unsafe bool Silent {
			// Reads field N, whose descriptor Z is the JNI code for Java boolean, mapped to C#
			// bool.
			get {
				const string __id = "N.Z";
			try {
				var __rm = _members.InstanceFields.GetBooleanValue (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the boolean by value, with no references involved.
			set {
				const string __id = "N.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='O']"
		[global::Android.Runtime.Register ("O")]
		public  unsafe string Title {
			// Reads the String field O.
			get {
				const string __id = "O.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field O with the usual string conversion and cleanup.
			set {
				const string __id = "O.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='P']"
		[global::Android.Runtime.Register ("P")]
		public  unsafe string Subtitle {
			// Reads the String field P.
			get {
				const string __id = "P.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field P; value is turned into a Java string before the store.
			set {
				const string __id = "P.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='Q']"
		[global::Android.Runtime.Register ("Q")]
		public  unsafe string Content {
			// Reads the String field Q.
			get {
				const string __id = "Q.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field Q, freeing the temporary reference in finally.
			set {
				const string __id = "Q.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='R']"
		[global::Android.Runtime.Register ("R")]
		public  unsafe int Priority {
			// Reads field R as a Java int.
			get {
				const string __id = "R.I";
			try {
				var __rm = _members.InstanceFields.GetInt32Value (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes field R by value.
			set {
				const string __id = "R.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='S']"
		[global::Android.Runtime.Register ("S")]
		public  unsafe int Importance {
			// Reads field S as a Java int.
			get {
				const string __id = "S.I";
			try {
				var __rm = _members.InstanceFields.GetInt32Value (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes field S by value.
			set {
				const string __id = "S.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='T']"
		[global::Android.Runtime.Register ("T")]
		public  unsafe int Duration {
			// Reads field T as a Java int.
			get {
				const string __id = "T.I";
			try {
				var __rm = _members.InstanceFields.GetInt32Value (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes field T by value.
			set {
				const string __id = "T.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='U']"
		[global::Android.Runtime.Register ("U")]
		public  unsafe global::System.Collections.IList Extras {
			// Reads field U, declared as java.util.ArrayList. JavaList.FromJniHandle takes over
			// the returned local reference and wraps the Java list so it can be used through
			// IList, and a Java null yields null.
			get {
				// The descriptor names the concrete ArrayList class, so the field is looked up
				// with that exact type.
				const string __id = "U.Ljava/util/ArrayList;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaList.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// JavaList.ToLocalJniHandle turns the IList into a local reference to a Java list
			// before the store. The reference is deleted afterwards, because the field holds the
			// list object itself.
			set {
				const string __id = "U.Ljava/util/ArrayList;";
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='V']"
		[global::Android.Runtime.Register ("V")]
		public  unsafe string Group {
			// Reads the String field V.
			get {
				const string __id = "V.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field V with the usual string conversion and cleanup.
			set {
				const string __id = "V.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='W']"
		[global::Android.Runtime.Register ("W")]
		public  unsafe string Summary {
			// Reads the String field W.
			get {
				const string __id = "W.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field W, freeing the local string reference after the store.
			set {
				const string __id = "W.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='X']"
		[global::Android.Runtime.Register ("X")]
		public  unsafe sbyte Level {
			// Descriptor B is Java byte, which is signed 8-bit, hence sbyte with range -128 to
			// 127. For example, a Java byte holding bits 0xFF reads here as -1, not 255.
			get {
				const string __id = "X.B";
			try {
				var __rm = _members.InstanceFields.GetSByteValue (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the sbyte by value into the Java byte field.
			set {
				const string __id = "X.B";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='Y']"
		[global::Android.Runtime.Register ("Y")]
		public  unsafe global::Java.Lang.Integer Number {
			// Unlike the int fields, field Y holds a java.lang.Integer object, so it can be null.
			// GetObject returns null in that case, or else a wrapper that owns the returned
			// reference.
			get {
				const string __id = "Y.Ljava/lang/Integer;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// ToLocalJniHandle produces a new local reference for the Integer wrapper, which is
			// stored and then deleted in finally.
			set {
				const string __id = "Y.Ljava/lang/Integer;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='Z']"
		[global::Android.Runtime.Register ("Z")]
		public  unsafe string Topic {
			// Reads the String field Z.
			get {
				const string __id = "Z.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field Z with the usual string conversion and cleanup.
			set {
				const string __id = "Z.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='aa']"
		[global::Android.Runtime.Register ("aa")]
		public  unsafe long Timestamp {
			// Field aa has descriptor J, the JNI code for Java long, which is 64-bit like C# long.
			get {
				const string __id = "aa.J";
			try {
				var __rm = _members.InstanceFields.GetInt64Value (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the 64-bit value directly, with no narrowing between the two sides.
			set {
				const string __id = "aa.J";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='ab']"
		[global::Android.Runtime.Register ("ab")]
		public  unsafe string Key {
			// Reads the String field ab.
			get {
				const string __id = "ab.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field ab, converting value to a Java string first.
			set {
				const string __id = "ab.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='ac']"
		[global::Android.Runtime.Register ("ac")]
		public  unsafe bool IsEnabled {
			// Reads the boolean field ac.
			get {
				const string __id = "ac.Z";
			try {
				var __rm = _members.InstanceFields.GetBooleanValue (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the boolean field ac by value.
			set {
				const string __id = "ac.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='ad']"
		[global::Android.Runtime.Register ("ad")]
		public  unsafe bool IsVisible {
			// Reads the boolean field ad.
			get {
				const string __id = "ad.Z";
			try {
				var __rm = _members.InstanceFields.GetBooleanValue (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the boolean field ad by value.
			set {
				const string __id = "ad.Z";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='ae']"
		[global::Android.Runtime.Register ("ae")]
		public  unsafe long Expiry {
			// Reads the long field ae as a 64-bit value.
			get {
				const string __id = "ae.J";
			try {
				var __rm = _members.InstanceFields.GetInt64Value (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the long field ae by value.
			set {
				const string __id = "ae.J";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='af']"
		[global::Android.Runtime.Register ("af")]
		public  unsafe double Latitude {
			// Descriptor D is Java double, the same 64-bit IEEE format as C# double, so values
			// pass through unchanged, including NaN.
			get {
				const string __id = "af.D";
			try {
				var __rm = _members.InstanceFields.GetDoubleValue (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the double field af by value.
			set {
				const string __id = "af.D";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='ag']"
		[global::Android.Runtime.Register ("ag")]
		public  unsafe double Longitude {
			// Reads the double field ag.
			get {
				const string __id = "ag.D";
			try {
				var __rm = _members.InstanceFields.GetDoubleValue (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the double field ag by value.
			set {
				const string __id = "ag.D";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='ah']"
		[global::Android.Runtime.Register ("ah")]
		public  unsafe string Icon {
			// Reads the String field ah.
			get {
				const string __id = "ah.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field ah with the usual string conversion and cleanup.
			set {
				const string __id = "ah.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='ai']"
		[global::Android.Runtime.Register ("ai")]
		public  unsafe string Image {
			// Reads the String field ai.
			get {
				const string __id = "ai.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field ai; value is turned into a Java string before the store.
			set {
				const string __id = "ai.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='aj']"
		[global::Android.Runtime.Register ("aj")]
		public  unsafe string Color {
			// Reads the String field aj.
			get {
				const string __id = "aj.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field aj, freeing the local string reference in finally.
			set {
				const string __id = "aj.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='ak']"
		[global::Android.Runtime.Register ("ak")]
		public  unsafe string Location {
			// Reads the String field ak.
			get {
				const string __id = "ak.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field ak with the usual string conversion and cleanup.
			set {
				const string __id = "ak.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='al']"
		[global::Android.Runtime.Register ("al")]
		public  unsafe string Address {
			// Reads the String field al.
			get {
				const string __id = "al.Ljava/lang/String;";
			try {
				var __rm = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
			// Writes field al with the usual string conversion and cleanup.
			set {
				const string __id = "al.Ljava/lang/String;";
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
			} finally {
					global::System.GC.KeepAlive (value);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/field[@name='d']"
		[global::Android.Runtime.Register ("d")]
		public  unsafe int Kind {
			// The Java field here is lowercase d with descriptor I. Java names are case-sensitive,
			// so it is a separate field from D read by BigPayload.
			get {
				const string __id = "d.I";
			try {
				var __rm = _members.InstanceFields.GetInt32Value (__id, this);
				return __rm;
			} finally {
			}
			}
			// Writes the int field d by value.
			set {
				const string __id = "d.I";
			try {
				_members.InstanceFields.SetValue (__id, this, value);
			} finally {
			}
			}
		}

		/// <summary>
		/// Returns the JNI handle of the Java class resolved by _members. The new modifier hides
		/// the base class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared static table to the Java.Lang.Object machinery, so base-class
		/// operations resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's own Java class, which the base class uses to identify where this
		/// binding sits in the hierarchy when dispatching calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type that _members was built for, PushPayload itself, so a managed
		/// subclass can be told apart from a plain wrapper.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object. transfer says whether the wrapper
		/// takes over the handle or only borrows it.
		/// </summary>
		protected PushPayload (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The Java class name here must match the class's Register attribute, since every field
		/// and method key above is resolved against it. Because this field is static, the lookups
		/// it caches are shared by all instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cn/jpush/android/d/d", typeof (PushPayload));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/constructor[@name='d' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PushPayload ()
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already non-zero only when the runtime is binding this managed object to a
			// Java object that was created from the Java side; returning here avoids creating a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// StartCreateInstance begins creating the Java object for the runtime type, which
				// is this class or a managed subclass, using the ()V signature, and returns a
				// reference to it.
				o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The handle is attached before FinishCreateInstance so the Java object and this
				// wrapper are linked while construction completes; TransferLocalRef lets the
				// wrapper own the reference.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the construction begun by StartCreateInstance with the same signature;
				// the two calls are meant to be used as a pair in this order.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the GetRoute callback, built on first request and reused afterwards.
		/// </summary>
		static Delegate cb_a;
#pragma warning disable 0169
		static Delegate GetAHandler ()
		{
			// CreateDelegate wraps n_A with the runtime's marshaling, including exception handling
			// around managed code called from Java.
			if (cb_a == null)
				cb_a = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_A);
			return cb_a;
		}

		/// <summary>
		/// Runs when Java calls a on an object whose managed type overrides GetRoute. It looks up
		/// the existing managed peer for the borrowed this reference, calls the virtual GetRoute so
		/// the override runs, and returns a new local reference to the result for Java.
		/// </summary>
		static IntPtr n_A (IntPtr jnienv, IntPtr native__this)
		{
			global::CN.Jpush.Android.Messaging.PushPayload __this = global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Messaging.PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetRoute ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()Lcn/jpush/android/d/a;", "GetAHandler")]
		public virtual unsafe global::CN.Jpush.Android.Messaging.A GetRoute ()
		{
			// Method a takes no arguments and returns an object of Java type cn/jpush/android/d/a.
			const string __id = "a.()Lcn/jpush/android/d/a;";
			try {
				// For a plain wrapper this is an ordinary virtual Java call. When the object is a
				// managed subclass calling the base method, _members switches to a non-virtual
				// call, so the Java code runs instead of re-entering the override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned local reference as A and takes it over; a Java null gives
				// null.
				return global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Messaging.A> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Bind callback, created lazily like cb_a.
		/// </summary>
		static Delegate cb_a_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// Named in Bind's Register attribute and looked up by that name when a managed subclass
		/// overrides Bind.
		/// </summary>
		static Delegate GetA_Landroid_content_Context_Handler ()
		{
			if (cb_a_Landroid_content_Context_ == null)
				cb_a_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_A_Landroid_content_Context_);
			return cb_a_Landroid_content_Context_;
		}

		/// <summary>
		/// Both this and the Context argument are borrowed from the Java caller, hence
		/// DoNotTransfer: the callback must not delete references it does not own.
		/// </summary>
		static void n_A_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::CN.Jpush.Android.Messaging.PushPayload __this = global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Messaging.PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Bind (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/method[@name='a' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("a", "(Landroid/content/Context;)V", "GetA_Landroid_content_Context_Handler")]
		public virtual unsafe void Bind (global::Android.Content.Context p0)
		{
			// Method a with one android.content.Context argument; the trailing V means a void
			// return.
			const string __id = "a.(Landroid/content/Context;)V";
			try {
				// A one-slot argument array on the stack, valid only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context is passed as a zero handle, which Java sees as null. Otherwise
				// the wrapper's existing handle is passed without making a new reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps p0 reachable until the Java call returns, so its handle stays valid for
				// the whole call.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/method[@name='a' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("a", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lcn/jpush/android/d/d;", "")]
		public static unsafe global::CN.Jpush.Android.Messaging.PushPayload Create (global::Android.Content.Context p0, string p1, string p2)
		{
			// Static factory a with arguments Context, String, String, returning an instance of
			// this same Java class.
			const string __id = "a.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Lcn/jpush/android/d/d;";
			// Both strings become local references before the call and are deleted in finally,
			// even if the Java method throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				// Invoked on the class itself with no receiver object, as a static Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject reuses a wrapper already registered for the returned Java object, or
				// else builds one with the protected IntPtr constructor. A Java null return gives
				// null.
				return global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Messaging.PushPayload> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/method[@name='a' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;)Lcn/jpush/android/d/d;", "")]
		public static unsafe global::CN.Jpush.Android.Messaging.PushPayload CreateFromJson (string p0)
		{
			// A second static overload of a, taking one String and returning this class.
			const string __id = "a.(Ljava/lang/String;)Lcn/jpush/android/d/d;";
			// The argument string's local reference is created here and released in finally once
			// the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned reference is owned by the wrapper through TransferLocalRef,
				// matching the other factories.
				return global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Messaging.PushPayload> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/method[@name='a' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='long']]"
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;J)Lcn/jpush/android/d/d;", "")]
		public static unsafe global::CN.Jpush.Android.Messaging.PushPayload CreateScheduled (string p0, string p1, string p2, long p3)
		{
			// Overload of a with three Strings and a long; the final J in the descriptor is the
			// long parameter.
			const string __id = "a.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;J)Lcn/jpush/android/d/d;";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				// The long goes by value, so only the three string references need releasing
				// below.
				__args [3] = new JniArgumentValue (p3);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// As with the other factories, the result is wrapped with ownership transferred,
				// or null if Java returns null.
				return global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Messaging.PushPayload> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Cached delegate for the GetMessage callback.
		/// </summary>
		static Delegate cb_b;
#pragma warning disable 0169
		/// <summary>
		/// Registered by name on GetMessage so a managed override can be called from Java.
		/// </summary>
		static Delegate GetBHandler ()
		{
			if (cb_b == null)
				cb_b = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_B);
			return cb_b;
		}

		/// <summary>
		/// Finds the managed peer, calls its GetMessage, and converts the result to a new local
		/// reference for the Java caller.
		/// </summary>
		static IntPtr n_B (IntPtr jnienv, IntPtr native__this)
		{
			global::CN.Jpush.Android.Messaging.PushPayload __this = global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Messaging.PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetMessage ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/method[@name='b' and count(parameter)=0]"
		[global::Android.Runtime.Register ("b", "()Lcn/jpush/android/api/NotificationMessage;", "GetBHandler")]
		public virtual unsafe global::CN.Jpush.Android.Api.NotificationMessage GetMessage ()
		{
			// Method b takes no arguments and returns cn/jpush/android/api/NotificationMessage.
			const string __id = "b.()Lcn/jpush/android/api/NotificationMessage;";
			try {
				// Dispatched the same way as GetRoute: virtual for plain wrappers, non-virtual
				// when a managed subclass calls the base implementation.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned reference as NotificationMessage, taking it over.
				return global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Api.NotificationMessage> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the GetText callback.
		/// </summary>
		static Delegate cb_c;
#pragma warning disable 0169
		/// <summary>
		/// Registered by name on GetText, built lazily on first request.
		/// </summary>
		static Delegate GetCHandler ()
		{
			if (cb_c == null)
				cb_c = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_C);
			return cb_c;
		}

		/// <summary>
		/// Returns the overriding GetText result to Java as a newly created Java string local
		/// reference.
		/// </summary>
		static IntPtr n_C (IntPtr jnienv, IntPtr native__this)
		{
			global::CN.Jpush.Android.Messaging.PushPayload __this = global::Java.Lang.Object.GetObject<global::CN.Jpush.Android.Messaging.PushPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetText ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='cn.jpush.android.d']/class[@name='d']/method[@name='c' and count(parameter)=0]"
		[global::Android.Runtime.Register ("c", "()Ljava/lang/String;", "GetCHandler")]
		public virtual unsafe string GetText ()
		{
			// Method c takes no arguments and returns java.lang.String.
			const string __id = "c.()Ljava/lang/String;";
			try {
				// The virtual call returns a local reference to a Java string, or a null
				// reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the text into a .NET string and frees the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
