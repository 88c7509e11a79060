// Missing parts of this binding (classes of the XBase analytics SDK that the bound classes name, not the SDK
// itself): written from those references only; no member of them is called in the repository.
using System;
using Android.Runtime;

namespace Com.Galvorio.Hianalytics.AB.EF
{
	public class EntryMap : global::Java.Lang.Object {
		protected EntryMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public class EntryDetail : global::Java.Lang.Object {
		protected EntryDetail (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Com.Galvorio.Hianalytics.Events
{
	public class EventBridge : global::Java.Lang.Object {
		protected EventBridge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public class TagResolver : global::Java.Lang.Object {
		protected TagResolver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Com.Galvorio.Hianalytics.Providers
{
	public abstract class AppInfo : global::Java.Lang.Object {
		protected AppInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	public abstract class ConfigReader : global::Java.Lang.Object {
		protected ConfigReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Com.Galvorio.Hianalytics.Bridge
{
	public interface IEventListener : IJavaObject {
	}
}
