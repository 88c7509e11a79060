/*
 * Shows the auto and monitor sleep-type buttons with enabled or disabled images, depending on
 * whether the shared settings hold a mattress device that has an endpoint.
 */
using System.Linq;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
	public partial class ChooseSleepTypePage : ContentPage
	{
		public ChooseSleepTypePage()
		{
			InitializeComponent();

			// FirstOrDefault yields null when no mattress entry exists, so the check below treats
			// a missing device the same as one without an endpoint.
			var deviceSetting = Settings.Instance.DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress);
			if (deviceSetting != null && deviceSetting.EndPoint != null)
			{
				this.ImageAuto.Source = new FileImageSource() { File = "ChooseSleepType_Button_Auto_Enabled" };
				this.ImageMonitor.Source = new FileImageSource() { File = "ChooseSleepType_Button_Monitor_Enabled" };
			}
			else
			{
				this.ImageAuto.Source = new FileImageSource() { File = "ChooseSleepType_Button_Auto_Disabled" };
				this.ImageMonitor.Source = new FileImageSource() { File = "ChooseSleepType_Button_Monitor_Disabled" };
			}
		}
	}
}
