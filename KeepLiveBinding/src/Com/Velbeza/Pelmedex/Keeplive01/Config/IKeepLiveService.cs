using Android.Runtime;
using Java.Interop;

namespace Com.Velbeza.Pelmedex.Keeplive01.Config
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.config']/interface[@name='KeepLiveService']"
	[Register ("com/velbeza/pelmedex/keeplive01/config/KeepLiveService", "", "Com.Velbeza.Pelmedex.Keeplive01.Config.IKeepLiveServiceInvoker")]
	public interface IKeepLiveService : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.config']/interface[@name='KeepLiveService']/method[@name='onStop' and count(parameter)=0]"
		[Register ("onStop", "()V", "GetOnStopHandler:Com.Velbeza.Pelmedex.Keeplive01.Config.IKeepLiveServiceInvoker, KeepLiveBinding")]
		void OnStop ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.config']/interface[@name='KeepLiveService']/method[@name='onWorking' and count(parameter)=0]"
		[Register ("onWorking", "()V", "GetOnWorkingHandler:Com.Velbeza.Pelmedex.Keeplive01.Config.IKeepLiveServiceInvoker, KeepLiveBinding")]
		void OnWorking ();

	}
}
