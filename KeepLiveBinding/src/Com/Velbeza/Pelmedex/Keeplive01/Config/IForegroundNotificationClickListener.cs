using Android.Runtime;
using Java.Interop;

namespace Com.Velbeza.Pelmedex.Keeplive01.Config
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.config']/interface[@name='ForegroundNotificationClickListener']"
	[Register ("com/velbeza/pelmedex/keeplive01/config/ForegroundNotificationClickListener", "", "Com.Velbeza.Pelmedex.Keeplive01.Config.IForegroundNotificationClickListenerInvoker")]
	public interface IForegroundNotificationClickListener : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.config']/interface[@name='ForegroundNotificationClickListener']/method[@name='foregroundNotificationClick' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
		[Register ("foregroundNotificationClick", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetForegroundNotificationClick_Landroid_content_Context_Landroid_content_Intent_Handler:Com.Velbeza.Pelmedex.Keeplive01.Config.IForegroundNotificationClickListenerInvoker, KeepLiveBinding")]
		void ForegroundNotificationClick (global::Android.Content.Context p0, global::Android.Content.Intent p1);

	}
}
