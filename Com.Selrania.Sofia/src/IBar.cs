// Missing part of this binding (the Sofia status/navigation bar library's com/selrania/sofia/Bar, not the
// library itself): the interface, rebuilt from the members its invoker IBarInvoker implements.
using System;
using Android.Runtime;

namespace Com.Selrania.Sofia {

	[Register ("com/selrania/sofia/Bar", "", "Com.Selrania.Sofia.IBarInvoker")]
	public partial interface IBar : IJavaObject {
		/// <summary>
		/// Every method returns IBar, which lets calls be chained; the interface alone does not say
		/// whether the returned object is the receiver itself.
		/// </summary>
		global::Com.Selrania.Sofia.IBar FitsNavigationBarView (global::Android.Views.View p0);

		/// <summary>
		/// Overload resolution picks by argument type, and a null argument can only match the View
		/// overload, since null does not convert to int.
		/// </summary>
		global::Com.Selrania.Sofia.IBar FitsNavigationBarView (int p0);

		global::Com.Selrania.Sofia.IBar FitsStatusBarView (global::Android.Views.View p0);

		global::Com.Selrania.Sofia.IBar FitsStatusBarView (int p0);

		global::Com.Selrania.Sofia.IBar FitsSystemWindowView (global::Android.Views.View p0);

		global::Com.Selrania.Sofia.IBar FitsSystemWindowView (int p0);

		global::Com.Selrania.Sofia.IBar InvasionNavigationBar ();

		global::Com.Selrania.Sofia.IBar InvasionStatusBar ();

		/// <summary>
		/// The Drawable and int overloads are resolved the same way as the Fits pairs, so a null
		/// goes to the Drawable form.
		/// </summary>
		global::Com.Selrania.Sofia.IBar NavigationBarBackground (global::Android.Graphics.Drawables.Drawable p0);

		global::Com.Selrania.Sofia.IBar NavigationBarBackground (int p0);

		global::Com.Selrania.Sofia.IBar NavigationBarBackgroundAlpha (int p0);

		global::Com.Selrania.Sofia.IBar StatusBarBackground (global::Android.Graphics.Drawables.Drawable p0);

		global::Com.Selrania.Sofia.IBar StatusBarBackground (int p0);

		global::Com.Selrania.Sofia.IBar StatusBarBackgroundAlpha (int p0);

		/// <summary>
		/// StatusBarDarkFont and StatusBarLightFont take no arguments, so the font choice is made
		/// by which of the two is called.
		/// </summary>
		global::Com.Selrania.Sofia.IBar StatusBarDarkFont ();

		global::Com.Selrania.Sofia.IBar StatusBarLightFont ();

	}
}
