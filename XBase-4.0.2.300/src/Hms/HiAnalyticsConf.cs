/*
 * Exposes a Java configuration class and its nested builder to managed code through JNI, so C#
 * code can set identifiers, on/off switches, a collection URL and a channel on a Java builder and
 * then call its create step. Each managed method packs its arguments into a stack-allocated
 * JniArgumentValue array and converts strings into Java local references. It then invokes the Java
 * method by name and descriptor through a shared peer-member table and wraps any returned builder
 * in a managed object. Each overridable method also has a static native callback and a lazily
 * cached delegate, so Java calls can reach managed overrides. A Builder needs a Context at
 * construction, the setters return a builder so calls can be chained, and Create returns nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Hianalytics.Hms
{
	/// <summary>
	/// Binds this managed type to the existing Java class of the same JNI name. DoNotGenerateAcw
	/// tells the build not to emit a Java wrapper class for it, because the Java class already
	/// exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/hms/HiAnalyticsConf", DoNotGenerateAcw=true)]
	public class HiAnalyticsConf : global::Java.Lang.Object {


		/// <summary>
		/// Peer-member table for the outer class. Every constructor call and class lookup in the
		/// outer class goes through it. The class name uses slashes instead of dots, as JNI
		/// requires.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/hms/HiAnalyticsConf", typeof (HiAnalyticsConf));

		/// <summary>
		/// Raw JNI class handle, resolved through the peer table on each read rather than stored
		/// separately.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Makes base Java.Lang.Object machinery use this class's table instead of the base table,
		/// so method lookups resolve against the right Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks this class as the boundary the runtime checks when
		/// telling an instance of exactly this type from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor: wraps a Java reference that already exists. The transfer value
		/// decides whether the wrapper takes ownership of that reference. It is used when Java
		/// hands an instance of this class to managed code.
		/// </summary>
		protected HiAnalyticsConf (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf']/constructor[@name='HiAnalyticsConf' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HiAnalyticsConf () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed IntPtr.Zero, so Handle is normally zero here. A non-zero handle
			// means an instance is already bound, and creating another would replace that binding.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than a fixed type lets a managed subclass get its own Java
			// class allocated. The "()V" descriptor selects the Java constructor with no
			// parameters and a void return.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes over the local reference from StartCreateInstance. This must
			// happen before FinishCreateInstance so the Java object is already bound to this
			// wrapper when its constructor runs.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object allocated above, using the same
			// descriptor so both steps agree on which constructor is meant.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		
		
		/// <summary>
		/// The nested builder's JVM name joins outer and inner names with '$', which is how nested
		/// classes are named at the JNI level.
		/// </summary>
		[global::Android.Runtime.Register ("com/galvorio/hianalytics/hms/HiAnalyticsConf$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {


			/// <summary>
			/// Separate peer table for the builder; all builder method calls below look up their
			/// Java methods through it, not through the outer class's table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/hms/HiAnalyticsConf$Builder", typeof (Builder));

			/// <summary>
			/// Same lookup as the outer class, but it yields the builder's own class handle.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Routes base-class machinery to the builder's table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Boundary markers for the builder, used the same way as in the outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder. GetObject relies on this constructor when a setter
			/// returns a builder with no managed wrapper yet.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/constructor[@name='HiAnalyticsConf.Builder' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[Register (".ctor", "(Landroid/content/Context;)V", "")]
			public unsafe Builder (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a handle is already bound, as in the outer constructor.
				if (Handle != IntPtr.Zero)
					return;

				// The finally block ensures GC.KeepAlive is reached even when the Java constructor
				// throws.
				try {
					// One slot, matching the single Context parameter. The array lives on the
					// stack only until this method returns, so it must not escape the call.
					var __args = stackalloc JniArgumentValue [1];
					// A null Context becomes IntPtr.Zero, which Java sees as null. Otherwise the
					// wrapper's existing handle is passed without making a new reference, which is
					// why the Context is kept alive below.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The descriptor "(Landroid/content/Context;)V" picks the one-argument Java
					// constructor that takes a Context; a mismatch would fail the method lookup.
					var __o = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
					SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
				} finally {
					// Keeps the managed Context reachable until after the Java call, so collection
					// cannot release the handle passed in the argument array while Java is still
					// using it.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Cached delegate for routing Java calls to create into managed code. It stays null
			/// until the handler is first requested.
			/// </summary>
			static Delegate cb_create;
#pragma warning disable 0169
			/// <summary>
			/// The Register attribute on Create names this method as its handler. The runtime calls
			/// it when a managed subclass overrides Create and Java needs a native entry point for
			/// it.
			/// </summary>
			static Delegate GetCreateHandler ()
			{
				// Built on first request and reused afterwards. The check and assignment use no
				// lock, so concurrent first calls may each build a delegate before one is stored.
				if (cb_create == null)
					cb_create = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Create);
				return cb_create;
			}

			/// <summary>
			/// Native entry point reached from Java. jnienv is the calling thread's JNI environment
			/// and native__this the Java builder.
			/// </summary>
			static void n_Create (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer leaves the reference with the JNI caller. Calling the virtual
				// Create lets a managed override run.
				global::Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Create ();
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='create' and count(parameter)=0]"
			[Register ("create", "()V", "GetCreateHandler")]
			public virtual unsafe void Create ()
			{
				// The method is named as "name.descriptor", here "create.()V". Virtual dispatch
				// lets a Java override of create run, and null means there are no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("create.()V", this, null);
			}

			/// <summary>
			/// Cached delegate for refresh, filled on first use by the handler below.
			/// </summary>
			static Delegate cb_refresh_Z;
#pragma warning disable 0169
			/// <summary>
			/// Named by the Register attribute on Refresh; used when a managed subclass overrides
			/// it.
			/// </summary>
			static Delegate GetRefresh_ZHandler ()
			{
				if (cb_refresh_Z == null)
					cb_refresh_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Refresh_Z);
				return cb_refresh_Z;
			}

			/// <summary>
			/// The JNI boolean arrives already converted to a C# bool, so it passes straight
			/// through.
			/// </summary>
			static void n_Refresh_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				// Looks up the managed builder without taking ownership, then dispatches virtually
				// to Refresh.
				global::Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Refresh (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='refresh' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("refresh", "(Z)V", "GetRefresh_ZHandler")]
			public virtual unsafe void Refresh (bool p0)
			{
				// One slot for the boolean. Primitive values create no Java references, so nothing
				// needs cleanup.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// The descriptor "(Z)V" means a boolean parameter and no return value, so no
				// result is wrapped.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("refresh.(Z)V", this, __args);
			}

			/// <summary>
			/// Cached delegate for the setAndroidId callback.
			/// </summary>
			static Delegate cb_setAndroidId_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetAndroidId_Ljava_lang_String_Handler ()
			{
				// Lazy construction, matching the other handlers. The delegate type takes a
				// reference and returns a reference, matching the string-in, builder-out
				// signature.
				if (cb_setAndroidId_Ljava_lang_String_ == null)
					cb_setAndroidId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAndroidId_Ljava_lang_String_);
				return cb_setAndroidId_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for setAndroidId: it receives the Java string handle and
			/// returns a handle to the resulting builder.
			/// </summary>
			static IntPtr n_SetAndroidId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string into a managed string. DoNotTransfer leaves the caller's
				// reference for the caller to release.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle gives Java a new local reference to the builder returned by the
				// managed method.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAndroidId (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setAndroidId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAndroidId", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetAndroidId_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetAndroidId (string p0)
			{
				// Creates a Java string as a local reference owned by this method; it is released
				// in the finally block.
				var native_p0 = JNIEnv.NewString (p0);
				// The try block ensures the string reference is deleted even if the Java call
				// throws.
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The return type in the descriptor names the nested builder with '$'. The
					// call result carries a local reference to the returned object.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setAndroidId.(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
					// TransferLocalRef lets the wrapper take over the returned local reference. If
					// a managed peer is already registered for that Java object, GetObject returns
					// that peer, so a builder that returns itself maps back to this wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Local references occupy a limited per-thread table in JNI. Deleting the
					// string here stops repeated setter calls from filling it.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached delegate for the setAppID callback.
			/// </summary>
			static Delegate cb_setAppID_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler named by SetAppID's Register attribute, built lazily on first request.
			/// </summary>
			static Delegate GetSetAppID_Ljava_lang_String_Handler ()
			{
				if (cb_setAppID_Ljava_lang_String_ == null)
					cb_setAppID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAppID_Ljava_lang_String_);
				return cb_setAppID_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback path for setAppID; it converts the string and wraps the result like the
			/// setAndroidId callback.
			/// </summary>
			static IntPtr n_SetAppID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// A new local reference to the returned builder goes back to Java.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAppID (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setAppID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAppID", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetAppID_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetAppID (string p0)
			{
				// The string becomes a Java local reference that this method must release.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The descriptor takes one String and returns the nested builder type.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setAppID.(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
					// Wraps the result, reusing any managed peer already registered for that Java
					// object.
					return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the string reference on both success and exception paths.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached delegate for the setChannel callback.
			/// </summary>
			static Delegate cb_setChannel_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Supplies the setChannel handler named in the Register attribute.
			/// </summary>
			static Delegate GetSetChannel_Ljava_lang_String_Handler ()
			{
				if (cb_setChannel_Ljava_lang_String_ == null)
					cb_setChannel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetChannel_Ljava_lang_String_);
				return cb_setChannel_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed entry for setChannel, built the same way as the other string
			/// callbacks.
			/// </summary>
			static IntPtr n_SetChannel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual SetChannel and hands Java a fresh local reference to the
				// result.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetChannel (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setChannel' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setChannel", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetChannel_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetChannel (string p0)
			{
				// Converts the channel string into a Java local reference owned here.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls setChannel on the Java builder by its name and descriptor.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setChannel.(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the channel string reference whether or not the call succeeded.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached delegate for setCollectURL, which takes an int before a string.
			/// </summary>
			static Delegate cb_setCollectURL_ILjava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler for setCollectURL; its delegate type takes an int and a reference and
			/// returns a reference.
			/// </summary>
			static Delegate GetSetCollectURL_ILjava_lang_String_Handler ()
			{
				if (cb_setCollectURL_ILjava_lang_String_ == null)
					cb_setCollectURL_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_SetCollectURL_ILjava_lang_String_);
				return cb_setCollectURL_ILjava_lang_String_;
			}

			/// <summary>
			/// The int arrives as a plain value, and only the second argument is a Java reference.
			/// </summary>
			static IntPtr n_SetCollectURL_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Only the string argument needs converting; the int is used as is.
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// Argument order matches the Java method: int first, string second.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetCollectURL (p0, p1));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setCollectURL' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
			[Register ("setCollectURL", "(ILjava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetCollectURL_ILjava_lang_String_Handler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetCollectURL (int p0, string p1)
			{
				// Only the string needs a local reference; the int goes by value.
				var native_p1 = JNIEnv.NewString (p1);
				try {
					// Two slots, one for each parameter of "(ILjava/lang/String;)".
					var __args = stackalloc JniArgumentValue [2];
					// JNI passes arguments by position, so slot 0 must hold the int to match the
					// leading "I" in the descriptor.
					__args [0] = new JniArgumentValue (p0);
					// Slot 1 holds the string reference, matching "Ljava/lang/String;". Swapping
					// the two slots would pass values of the wrong JNI types.
					__args [1] = new JniArgumentValue (native_p1);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setCollectURL.(ILjava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the string reference; the int needs no cleanup.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Cached delegate for the boolean setter setEnableAndroidID.
			/// </summary>
			static Delegate cb_setEnableAndroidID_Z;
#pragma warning disable 0169
			/// <summary>
			/// Built on first request; its delegate type takes a boolean and returns a reference.
			/// </summary>
			static Delegate GetSetEnableAndroidID_ZHandler ()
			{
				if (cb_setEnableAndroidID_Z == null)
					cb_setEnableAndroidID_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableAndroidID_Z);
				return cb_setEnableAndroidID_Z;
			}

			/// <summary>
			/// The boolean comes through by value; the result goes back to Java as a new local
			/// reference.
			/// </summary>
			static IntPtr n_SetEnableAndroidID_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEnableAndroidID (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setEnableAndroidID' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnableAndroidID", "(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetEnableAndroidID_ZHandler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetEnableAndroidID (bool p0)
			{
				// Boolean setters create no Java references, so unlike the string setters they
				// need no try/finally.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// The descriptor "(Z)" followed by the builder type means one boolean parameter
				// and a builder return value.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setEnableAndroidID.(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
				// Takes over the returned local reference and wraps it, reusing an existing peer
				// where one is registered.
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setEnableImei.
			/// </summary>
			static Delegate cb_setEnableImei_Z;
#pragma warning disable 0169
			/// <summary>
			/// Handler named by SetEnableImei's Register attribute.
			/// </summary>
			static Delegate GetSetEnableImei_ZHandler ()
			{
				if (cb_setEnableImei_Z == null)
					cb_setEnableImei_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableImei_Z);
				return cb_setEnableImei_Z;
			}

			/// <summary>
			/// Java-to-managed entry for setEnableImei; it forwards the boolean to the virtual
			/// method.
			/// </summary>
			static IntPtr n_SetEnableImei_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEnableImei (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setEnableImei' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnableImei", "(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetEnableImei_ZHandler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetEnableImei (bool p0)
			{
				// One boolean slot; no references to release afterwards.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls setEnableImei on the Java builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setEnableImei.(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setEnableMccMnc.
			/// </summary>
			static Delegate cb_setEnableMccMnc_Z;
#pragma warning disable 0169
			/// <summary>
			/// Lazily builds the setEnableMccMnc handler.
			/// </summary>
			static Delegate GetSetEnableMccMnc_ZHandler ()
			{
				if (cb_setEnableMccMnc_Z == null)
					cb_setEnableMccMnc_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableMccMnc_Z);
				return cb_setEnableMccMnc_Z;
			}

			/// <summary>
			/// Forwards the Java call to the managed SetEnableMccMnc and returns the builder as a
			/// new local reference.
			/// </summary>
			static IntPtr n_SetEnableMccMnc_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEnableMccMnc (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setEnableMccMnc' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnableMccMnc", "(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetEnableMccMnc_ZHandler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetEnableMccMnc (bool p0)
			{
				// The boolean goes by value in the only slot.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Invokes setEnableMccMnc by its name and descriptor.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setEnableMccMnc.(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setEnableSN.
			/// </summary>
			static Delegate cb_setEnableSN_Z;
#pragma warning disable 0169
			/// <summary>
			/// Handler named by SetEnableSN's Register attribute.
			/// </summary>
			static Delegate GetSetEnableSN_ZHandler ()
			{
				if (cb_setEnableSN_Z == null)
					cb_setEnableSN_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableSN_Z);
				return cb_setEnableSN_Z;
			}

			/// <summary>
			/// Callback for setEnableSN, following the pattern of the other boolean callbacks.
			/// </summary>
			static IntPtr n_SetEnableSN_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEnableSN (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setEnableSN' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnableSN", "(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetEnableSN_ZHandler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetEnableSN (bool p0)
			{
				// Single boolean argument, so there is no cleanup path.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls setEnableSN on the Java builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setEnableSN.(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setEnableUDID.
			/// </summary>
			static Delegate cb_setEnableUDID_Z;
#pragma warning disable 0169
			/// <summary>
			/// Lazily builds the setEnableUDID handler.
			/// </summary>
			static Delegate GetSetEnableUDID_ZHandler ()
			{
				if (cb_setEnableUDID_Z == null)
					cb_setEnableUDID_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableUDID_Z);
				return cb_setEnableUDID_Z;
			}

			/// <summary>
			/// Forwards the Java call into the virtual SetEnableUDID.
			/// </summary>
			static IntPtr n_SetEnableUDID_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEnableUDID (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setEnableUDID' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnableUDID", "(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetEnableUDID_ZHandler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetEnableUDID (bool p0)
			{
				// One boolean slot, passed by value.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Invokes setEnableUDID by its name and descriptor.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setEnableUDID.(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setEnableUUID.
			/// </summary>
			static Delegate cb_setEnableUUID_Z;
#pragma warning disable 0169
			/// <summary>
			/// Handler named by SetEnableUUID's Register attribute.
			/// </summary>
			static Delegate GetSetEnableUUID_ZHandler ()
			{
				if (cb_setEnableUUID_Z == null)
					cb_setEnableUUID_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableUUID_Z);
				return cb_setEnableUUID_Z;
			}

			/// <summary>
			/// Callback for setEnableUUID; it forwards the boolean and returns a builder reference.
			/// </summary>
			static IntPtr n_SetEnableUUID_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEnableUUID (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setEnableUUID' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnableUUID", "(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetEnableUUID_ZHandler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetEnableUUID (bool p0)
			{
				// The boolean argument needs no JNI reference.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls setEnableUUID on the Java builder.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setEnableUUID.(Z)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for the setIMEI callback, a string setter.
			/// </summary>
			static Delegate cb_setIMEI_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Lazily builds the setIMEI handler.
			/// </summary>
			static Delegate GetSetIMEI_Ljava_lang_String_Handler ()
			{
				if (cb_setIMEI_Ljava_lang_String_ == null)
					cb_setIMEI_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetIMEI_Ljava_lang_String_);
				return cb_setIMEI_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed entry for setIMEI, converting the incoming string handle.
			/// </summary>
			static IntPtr n_SetIMEI_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string without taking the caller's reference.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetIMEI (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setIMEI' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setIMEI", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetIMEI_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetIMEI (string p0)
			{
				// Creates the Java string reference that the finally block releases.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls setIMEI with the string reference in the only slot.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setIMEI.(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the string reference on every exit path.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached delegate for the setSN callback.
			/// </summary>
			static Delegate cb_setSN_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Handler named by SetSN's Register attribute.
			/// </summary>
			static Delegate GetSetSN_Ljava_lang_String_Handler ()
			{
				if (cb_setSN_Ljava_lang_String_ == null)
					cb_setSN_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetSN_Ljava_lang_String_);
				return cb_setSN_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for setSN; it converts the string, calls the virtual method and returns a
			/// new local reference.
			/// </summary>
			static IntPtr n_SetSN_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSN (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setSN' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setSN", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetSN_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetSN (string p0)
			{
				// Converts the managed string into a Java local reference owned by this method.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Invokes setSN by its name and descriptor.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setSN.(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the string reference so repeated calls do not fill the local reference
					// table.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Cached delegate for the setUDID callback.
			/// </summary>
			static Delegate cb_setUDID_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Lazily builds the setUDID handler named in the Register attribute.
			/// </summary>
			static Delegate GetSetUDID_Ljava_lang_String_Handler ()
			{
				if (cb_setUDID_Ljava_lang_String_ == null)
					cb_setUDID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetUDID_Ljava_lang_String_);
				return cb_setUDID_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed entry for setUDID, following the other string callbacks.
			/// </summary>
			static IntPtr n_SetUDID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetUDID (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.hms']/class[@name='HiAnalyticsConf.Builder']/method[@name='setUDID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setUDID", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", "GetSetUDID_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder SetUDID (string p0)
			{
				// Creates the Java string for the call; it is deleted in the finally block.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls setUDID on the Java builder with one String argument.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setUDID.(Ljava/lang/String;)Lcom/galvorio/hianalytics/hms/HiAnalyticsConf$Builder;", this, __args);
					// Wraps the returned builder, reusing a registered managed peer when the Java
					// method returns the same object.
					return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Hianalytics.Hms.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the string reference whether the call returned or threw.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
