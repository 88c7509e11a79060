/*
 * Lets managed code hold and call a Java object whose class implements com/selrania/sofia/Bar
 * through the IBar interface, and lets Java call back into managed IBar implementations. The
 * constructor first checks that the handle is a Bar, then keeps a global reference to the object's
 * concrete runtime class. Each outgoing method looks up its Java method ID on that class on first
 * use, caches it in an instance field, packs any argument into a one-slot JValue buffer, calls the
 * Java method and wraps the returned reference as an IBar. In the other direction, each static
 * handler getter builds and caches a delegate that unwraps raw JNI handles, calls the matching
 * IBar member and returns its result as a local JNI handle. Dispose releases the class reference
 * before the base object is torn down.
 */
using System;
using Android.Runtime;

namespace Com.Selrania.Sofia {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.selrania.sofia']/interface[@name='Bar']"
	[Register ("com/selrania/sofia/Bar", DoNotGenerateAcw=true)]
	internal class IBarInvoker : Java.Lang.Object, IBar {
		/// <summary>
		/// Resolves to the Bar interface class held by _members, not the concrete class of any one
		/// instance. Validate uses it for the instance check. Because _members is a static readonly
		/// field, it is set before this getter can run.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the runtime the same _members table, so peer lookups for this type resolve against
		/// the Bar interface.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance concrete class reference rather than the interface class. It is
		/// only meaningful between construction and Dispose, because Dispose resets class_ref to
		/// IntPtr.Zero.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports IBarInvoker itself as the managed peer type recorded in _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A global reference to the wrapped object's concrete class, owned by this instance. The
		/// constructor sets it, and every method-ID lookup below resolves against it. Dispose
		/// deletes it and sets it back to IntPtr.Zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the inherited GetObject so callers get an IBar directly. Whether the wrapper takes
		/// over the handle depends on the transfer value the caller passes.
		/// </summary>
		public static new IBar GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IBar> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base-call argument, so the check happens before the base
		/// class takes ownership of the handle. A handle whose object is not a Bar raises
		/// InvalidCastException, and the message names the object's actual Java class. A handle
		/// that passes is returned unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.selrania.sofia.Bar"));
			return handle;
		}

		/// <summary>
		/// The zero check and the reset together mean a second Dispose call skips DeleteGlobalRef
		/// instead of deleting the same reference twice. The class reference is released before
		/// base.Dispose, which runs last whatever the disposing flag is.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Steps run in order: validate the handle, let the base adopt it according to transfer,
		/// then read its class. GetObjectClass returns a local reference, which is only valid in
		/// the current JNI frame. It is promoted to a global reference so later calls on other
		/// frames can use it, and the local one is deleted at once so it does not hold a slot in
		/// the local reference table.
		/// </summary>
		public IBarInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// A static field shared by every instance, holding one delegate for Java-to-managed calls
		/// of fitsNavigationBarView(View). It stays null until the getter is first asked for it.
		/// </summary>
		static Delegate cb_fitsNavigationBarView_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request and returns the cached one afterwards.
		/// JNINativeWrapper.CreateDelegate wraps n_FitsNavigationBarView_Landroid_view_View_ with
		/// the Func signature (env, this, view) returning a handle. The getter takes no lock.
		/// </summary>
		static Delegate GetFitsNavigationBarView_Landroid_view_View_Handler ()
		{
			if (cb_fitsNavigationBarView_Landroid_view_View_ == null)
				cb_fitsNavigationBarView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FitsNavigationBarView_Landroid_view_View_);
			return cb_fitsNavigationBarView_Landroid_view_View_;
		}

		/// <summary>
		/// Entry point for Java callers. Both the receiver and the View argument are wrapped with
		/// DoNotTransfer because the Java caller still owns those references. The managed result
		/// goes back through ToLocalJniHandle, which gives Java a fresh local reference.
		/// </summary>
		static IntPtr n_FitsNavigationBarView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.FitsNavigationBarView (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the View overload, cached per instance. It is zero until the first call
		/// and is never cleared.
		/// </summary>
		IntPtr id_fitsNavigationBarView_Landroid_view_View_;
		/// <summary>
		/// The ID is looked up by name plus full JNI signature, so this overload and the int
		/// overload of the same Java name map to separate IDs. A null view is sent as IntPtr.Zero,
		/// which Java receives as null. TransferLocalRef lets the returned wrapper take over, and
		/// later release, the local reference that CallObjectMethod produced.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar FitsNavigationBarView (global::Android.Views.View p0)
		{
			if (id_fitsNavigationBarView_Landroid_view_View_ == IntPtr.Zero)
				id_fitsNavigationBarView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "fitsNavigationBarView", "(Landroid/view/View;)Lcom/selrania/sofia/Bar;");
			// A single stack-allocated JValue is enough for the one argument. It is freed when the
			// method returns, so no heap buffer needs to be pinned.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fitsNavigationBarView_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for Java calls of the fitsNavigationBarView(int) overload. It is
		/// separate from the View overload's delegate because the native signature takes an int
		/// rather than a handle.
		/// </summary>
		static Delegate cb_fitsNavigationBarView_I;
#pragma warning disable 0169
		static Delegate GetFitsNavigationBarView_IHandler ()
		{
			if (cb_fitsNavigationBarView_I == null)
				cb_fitsNavigationBarView_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_FitsNavigationBarView_I);
			return cb_fitsNavigationBarView_I;
		}

		/// <summary>
		/// The int argument arrives as a plain value, so only the receiver needs wrapping before
		/// the call is forwarded to the managed int overload.
		/// </summary>
		static IntPtr n_FitsNavigationBarView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.FitsNavigationBarView (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_fitsNavigationBarView_I;
		/// <summary>
		/// Uses the signature "(I)Lcom/selrania/sofia/Bar;". Calling FitsNavigationBarView(0) and
		/// then FitsNavigationBarView(someView) therefore fills two different ID fields, each
		/// looked up once.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar FitsNavigationBarView (int p0)
		{
			if (id_fitsNavigationBarView_I == IntPtr.Zero)
				id_fitsNavigationBarView_I = JNIEnv.GetMethodID (class_ref, "fitsNavigationBarView", "(I)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			// The int is copied into the JValue as is; this code does no range or validity check
			// on it.
			__args [0] = new JValue (p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fitsNavigationBarView_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for Java calls of fitsStatusBarView(View). It follows the same lazy,
		/// shared pattern as the navigation bar callbacks.
		/// </summary>
		static Delegate cb_fitsStatusBarView_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetFitsStatusBarView_Landroid_view_View_Handler ()
		{
			if (cb_fitsStatusBarView_Landroid_view_View_ == null)
				cb_fitsStatusBarView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FitsStatusBarView_Landroid_view_View_);
			return cb_fitsStatusBarView_Landroid_view_View_;
		}

		/// <summary>
		/// Mirrors the navigation bar View callback. Neither wrapper takes ownership, and the
		/// result is returned as a new local handle.
		/// </summary>
		static IntPtr n_FitsStatusBarView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.FitsStatusBarView (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_fitsStatusBarView_Landroid_view_View_;
		/// <summary>
		/// Caches its ID on the first call. A null view becomes a Java null, and the returned local
		/// reference is adopted by the IBar wrapper.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar FitsStatusBarView (global::Android.Views.View p0)
		{
			if (id_fitsStatusBarView_Landroid_view_View_ == IntPtr.Zero)
				id_fitsStatusBarView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "fitsStatusBarView", "(Landroid/view/View;)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fitsStatusBarView_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for fitsStatusBarView(int), kept apart from the View variant by its int
		/// parameter.
		/// </summary>
		static Delegate cb_fitsStatusBarView_I;
#pragma warning disable 0169
		static Delegate GetFitsStatusBarView_IHandler ()
		{
			if (cb_fitsStatusBarView_I == null)
				cb_fitsStatusBarView_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_FitsStatusBarView_I);
			return cb_fitsStatusBarView_I;
		}

		/// <summary>
		/// Forwards the raw int unchanged to the managed StatusBar int overload.
		/// </summary>
		static IntPtr n_FitsStatusBarView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.FitsStatusBarView (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_fitsStatusBarView_I;
		/// <summary>
		/// Resolves fitsStatusBarView with the int signature against class_ref on first use, then
		/// reuses the cached ID.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar FitsStatusBarView (int p0)
		{
			if (id_fitsStatusBarView_I == IntPtr.Zero)
				id_fitsStatusBarView_I = JNIEnv.GetMethodID (class_ref, "fitsStatusBarView", "(I)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fitsStatusBarView_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for fitsSystemWindowView(View).
		/// </summary>
		static Delegate cb_fitsSystemWindowView_Landroid_view_View_;
#pragma warning disable 0169
		/// <summary>
		/// This getter and its callback carry [Obsolete], but the outgoing FitsSystemWindowView
		/// methods do not, so managed callers of those methods see no obsolete warning.
		/// </summary>
		[Obsolete]
		static Delegate GetFitsSystemWindowView_Landroid_view_View_Handler ()
		{
			if (cb_fitsSystemWindowView_Landroid_view_View_ == null)
				cb_fitsSystemWindowView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FitsSystemWindowView_Landroid_view_View_);
			return cb_fitsSystemWindowView_Landroid_view_View_;
		}

		[Obsolete]
		static IntPtr n_FitsSystemWindowView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.FitsSystemWindowView (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_fitsSystemWindowView_Landroid_view_View_;
		/// <summary>
		/// Looks up the View-signature method ID once, sends null as IntPtr.Zero and adopts the
		/// returned local reference.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar FitsSystemWindowView (global::Android.Views.View p0)
		{
			if (id_fitsSystemWindowView_Landroid_view_View_ == IntPtr.Zero)
				id_fitsSystemWindowView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "fitsSystemWindowView", "(Landroid/view/View;)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fitsSystemWindowView_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for fitsSystemWindowView(int).
		/// </summary>
		static Delegate cb_fitsSystemWindowView_I;
#pragma warning disable 0169
		[Obsolete]
		static Delegate GetFitsSystemWindowView_IHandler ()
		{
			if (cb_fitsSystemWindowView_I == null)
				cb_fitsSystemWindowView_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_FitsSystemWindowView_I);
			return cb_fitsSystemWindowView_I;
		}

		[Obsolete]
		static IntPtr n_FitsSystemWindowView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.FitsSystemWindowView (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_fitsSystemWindowView_I;
		/// <summary>
		/// Resolves fitsSystemWindowView with the int signature on the first call and caches the ID
		/// for this instance.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar FitsSystemWindowView (int p0)
		{
			if (id_fitsSystemWindowView_I == IntPtr.Zero)
				id_fitsSystemWindowView_I = JNIEnv.GetMethodID (class_ref, "fitsSystemWindowView", "(I)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fitsSystemWindowView_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for the no-argument invasionNavigationBar callback. Its Func has only
		/// the env and receiver parameters.
		/// </summary>
		static Delegate cb_invasionNavigationBar;
#pragma warning disable 0169
		static Delegate GetInvasionNavigationBarHandler ()
		{
			if (cb_invasionNavigationBar == null)
				cb_invasionNavigationBar = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_InvasionNavigationBar);
			return cb_invasionNavigationBar;
		}

		/// <summary>
		/// With no argument to unwrap, only the receiver is wrapped before the managed call.
		/// </summary>
		static IntPtr n_InvasionNavigationBar (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.InvasionNavigationBar ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_invasionNavigationBar;
		/// <summary>
		/// With no arguments, no JValue buffer is allocated; CallObjectMethod receives just the
		/// handle and the cached ID.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar InvasionNavigationBar ()
		{
			if (id_invasionNavigationBar == IntPtr.Zero)
				id_invasionNavigationBar = JNIEnv.GetMethodID (class_ref, "invasionNavigationBar", "()Lcom/selrania/sofia/Bar;");
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_invasionNavigationBar), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for the no-argument invasionStatusBar callback.
		/// </summary>
		static Delegate cb_invasionStatusBar;
#pragma warning disable 0169
		static Delegate GetInvasionStatusBarHandler ()
		{
			if (cb_invasionStatusBar == null)
				cb_invasionStatusBar = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_InvasionStatusBar);
			return cb_invasionStatusBar;
		}

		/// <summary>
		/// Wraps the receiver only and returns the managed result as a local handle.
		/// </summary>
		static IntPtr n_InvasionStatusBar (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.InvasionStatusBar ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_invasionStatusBar;
		/// <summary>
		/// Same argument-free call path as InvasionNavigationBar, with its own cached ID.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar InvasionStatusBar ()
		{
			if (id_invasionStatusBar == IntPtr.Zero)
				id_invasionStatusBar = JNIEnv.GetMethodID (class_ref, "invasionStatusBar", "()Lcom/selrania/sofia/Bar;");
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_invasionStatusBar), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for navigationBarBackground(Drawable).
		/// </summary>
		static Delegate cb_navigationBarBackground_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
		static Delegate GetNavigationBarBackground_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_navigationBarBackground_Landroid_graphics_drawable_Drawable_ == null)
				cb_navigationBarBackground_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NavigationBarBackground_Landroid_graphics_drawable_Drawable_);
			return cb_navigationBarBackground_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// The Drawable handle is wrapped with DoNotTransfer like the View arguments, so the Java
		/// caller keeps ownership of it.
		/// </summary>
		static IntPtr n_NavigationBarBackground_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.NavigationBarBackground (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_navigationBarBackground_Landroid_graphics_drawable_Drawable_;
		/// <summary>
		/// Sends a null drawable as a Java null. The signature names
		/// android/graphics/drawable/Drawable, so this ID is separate from the int overload's.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar NavigationBarBackground (global::Android.Graphics.Drawables.Drawable p0)
		{
			if (id_navigationBarBackground_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_navigationBarBackground_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "navigationBarBackground", "(Landroid/graphics/drawable/Drawable;)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_navigationBarBackground_Landroid_graphics_drawable_Drawable_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for navigationBarBackground(int).
		/// </summary>
		static Delegate cb_navigationBarBackground_I;
#pragma warning disable 0169
		static Delegate GetNavigationBarBackground_IHandler ()
		{
			if (cb_navigationBarBackground_I == null)
				cb_navigationBarBackground_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_NavigationBarBackground_I);
			return cb_navigationBarBackground_I;
		}

		/// <summary>
		/// Passes the int through unchanged to the managed NavigationBarBackground(int).
		/// </summary>
		static IntPtr n_NavigationBarBackground_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.NavigationBarBackground (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_navigationBarBackground_I;
		/// <summary>
		/// Looks up the int overload on first use. The value is not checked or converted before the
		/// call.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar NavigationBarBackground (int p0)
		{
			if (id_navigationBarBackground_I == IntPtr.Zero)
				id_navigationBarBackground_I = JNIEnv.GetMethodID (class_ref, "navigationBarBackground", "(I)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_navigationBarBackground_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for navigationBarBackgroundAlpha(int).
		/// </summary>
		static Delegate cb_navigationBarBackgroundAlpha_I;
#pragma warning disable 0169
		static Delegate GetNavigationBarBackgroundAlpha_IHandler ()
		{
			if (cb_navigationBarBackgroundAlpha_I == null)
				cb_navigationBarBackgroundAlpha_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_NavigationBarBackgroundAlpha_I);
			return cb_navigationBarBackgroundAlpha_I;
		}

		/// <summary>
		/// Forwards the raw int to NavigationBarBackgroundAlpha. No clamping happens here, so a
		/// value such as 300 or -1 reaches the managed implementation as given.
		/// </summary>
		static IntPtr n_NavigationBarBackgroundAlpha_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.NavigationBarBackgroundAlpha (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_navigationBarBackgroundAlpha_I;
		/// <summary>
		/// Likewise passes p0 straight to Java without clamping. For example, 300 arrives in Java
		/// as 300, and any range handling is left to the Java method.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar NavigationBarBackgroundAlpha (int p0)
		{
			if (id_navigationBarBackgroundAlpha_I == IntPtr.Zero)
				id_navigationBarBackgroundAlpha_I = JNIEnv.GetMethodID (class_ref, "navigationBarBackgroundAlpha", "(I)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_navigationBarBackgroundAlpha_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for statusBarBackground(Drawable).
		/// </summary>
		static Delegate cb_statusBarBackground_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
		static Delegate GetStatusBarBackground_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_statusBarBackground_Landroid_graphics_drawable_Drawable_ == null)
				cb_statusBarBackground_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_StatusBarBackground_Landroid_graphics_drawable_Drawable_);
			return cb_statusBarBackground_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// Wraps the receiver and the drawable without taking ownership, then returns the result as
		/// a new local handle.
		/// </summary>
		static IntPtr n_StatusBarBackground_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.StatusBarBackground (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_statusBarBackground_Landroid_graphics_drawable_Drawable_;
		/// <summary>
		/// Caches the Drawable-signature ID, sends null as IntPtr.Zero and adopts the returned
		/// reference.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar StatusBarBackground (global::Android.Graphics.Drawables.Drawable p0)
		{
			if (id_statusBarBackground_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_statusBarBackground_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "statusBarBackground", "(Landroid/graphics/drawable/Drawable;)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_statusBarBackground_Landroid_graphics_drawable_Drawable_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for statusBarBackground(int).
		/// </summary>
		static Delegate cb_statusBarBackground_I;
#pragma warning disable 0169
		static Delegate GetStatusBarBackground_IHandler ()
		{
			if (cb_statusBarBackground_I == null)
				cb_statusBarBackground_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_StatusBarBackground_I);
			return cb_statusBarBackground_I;
		}

		/// <summary>
		/// Forwards the int unchanged to StatusBarBackground(int).
		/// </summary>
		static IntPtr n_StatusBarBackground_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.StatusBarBackground (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_statusBarBackground_I;
		/// <summary>
		/// Resolves the int-signature ID once per instance and passes p0 unchanged.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar StatusBarBackground (int p0)
		{
			if (id_statusBarBackground_I == IntPtr.Zero)
				id_statusBarBackground_I = JNIEnv.GetMethodID (class_ref, "statusBarBackground", "(I)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_statusBarBackground_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for statusBarBackgroundAlpha(int).
		/// </summary>
		static Delegate cb_statusBarBackgroundAlpha_I;
#pragma warning disable 0169
		static Delegate GetStatusBarBackgroundAlpha_IHandler ()
		{
			if (cb_statusBarBackgroundAlpha_I == null)
				cb_statusBarBackgroundAlpha_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_StatusBarBackgroundAlpha_I);
			return cb_statusBarBackgroundAlpha_I;
		}

		/// <summary>
		/// Like the navigation bar alpha callback, passes the int on with no range check.
		/// </summary>
		static IntPtr n_StatusBarBackgroundAlpha_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.StatusBarBackgroundAlpha (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_statusBarBackgroundAlpha_I;
		/// <summary>
		/// Sends the alpha value to Java as is, with no clamping in this method.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar StatusBarBackgroundAlpha (int p0)
		{
			if (id_statusBarBackgroundAlpha_I == IntPtr.Zero)
				id_statusBarBackgroundAlpha_I = JNIEnv.GetMethodID (class_ref, "statusBarBackgroundAlpha", "(I)Lcom/selrania/sofia/Bar;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_statusBarBackgroundAlpha_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for the no-argument statusBarDarkFont callback.
		/// </summary>
		static Delegate cb_statusBarDarkFont;
#pragma warning disable 0169
		static Delegate GetStatusBarDarkFontHandler ()
		{
			if (cb_statusBarDarkFont == null)
				cb_statusBarDarkFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StatusBarDarkFont);
			return cb_statusBarDarkFont;
		}

		/// <summary>
		/// Wraps the receiver only, calls StatusBarDarkFont and returns its result as a local
		/// handle.
		/// </summary>
		static IntPtr n_StatusBarDarkFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.StatusBarDarkFont ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_statusBarDarkFont;
		/// <summary>
		/// Argument-free call with its own lazily cached method ID.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar StatusBarDarkFont ()
		{
			if (id_statusBarDarkFont == IntPtr.Zero)
				id_statusBarDarkFont = JNIEnv.GetMethodID (class_ref, "statusBarDarkFont", "()Lcom/selrania/sofia/Bar;");
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_statusBarDarkFont), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for the no-argument statusBarLightFont callback.
		/// </summary>
		static Delegate cb_statusBarLightFont;
#pragma warning disable 0169
		static Delegate GetStatusBarLightFontHandler ()
		{
			if (cb_statusBarLightFont == null)
				cb_statusBarLightFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_StatusBarLightFont);
			return cb_statusBarLightFont;
		}

		/// <summary>
		/// Wraps the receiver only, calls StatusBarLightFont and returns its result as a local
		/// handle.
		/// </summary>
		static IntPtr n_StatusBarLightFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrania.Sofia.IBar __this = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBar __ret = __this.StatusBarLightFont ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_statusBarLightFont;
		/// <summary>
		/// Argument-free call with its own cached ID. As with every method here, it returns an
		/// IBar, so callers can chain one call onto the next.
		/// </summary>
		public unsafe global::Com.Selrania.Sofia.IBar StatusBarLightFont ()
		{
			if (id_statusBarLightFont == IntPtr.Zero)
				id_statusBarLightFont = JNIEnv.GetMethodID (class_ref, "statusBarLightFont", "()Lcom/selrania/sofia/Bar;");
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Selrania.Sofia.IBar> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_statusBarLightFont), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Binds the JNI name com/selrania/sofia/Bar to IBarInvoker. java_class_ref, JniPeerMembers
		/// and ThresholdType all read this single static table.
		/// </summary>
		internal static new readonly Java.Interop.JniPeerMembers _members = new Java.Interop.JniPeerMembers ("com/selrania/sofia/Bar", typeof (IBarInvoker));
	}
}
