using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velbeza.Pelmedex.Keeplive01.Service
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.service']/interface[@name='GuardAidl']"
	[Register ("com/velbeza/pelmedex/keeplive01/service/GuardAidl", "", "Com.Velbeza.Pelmedex.Keeplive01.Service.IGuardAidlInvoker")]
	public interface IGuardAidl : global::Android.OS.IInterface
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velbeza.pelmedex.keeplive01.service']/interface[@name='GuardAidl']/method[@name='wakeUp' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("wakeUp", "(Ljava/lang/String;Ljava/lang/String;I)V", "GetWakeUp_Ljava_lang_String_Ljava_lang_String_IHandler:Com.Velbeza.Pelmedex.Keeplive01.Service.IGuardAidlInvoker, KeepLiveBinding")]
		void WakeUp (string p0, string p1, int p2);

	}
}
