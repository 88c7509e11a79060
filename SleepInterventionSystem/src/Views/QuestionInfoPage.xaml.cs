/*
 * Loads a questionnaire web app into the page's hybrid web view, passing the stored UUID and an
 * app flag in the query string.
 */
namespace SleepInterventionSystem.Views
{
    public partial class QuestionInfoPage 
    {
        public QuestionInfoPage()
        {
            // Must run first so that hybridWebView exists before its Source is assigned.
            InitializeComponent();

            // Only the iOS URL adds channel_id; both URLs open the same fragment route.
            if (Xamarin.Essentials.DeviceInfo.Platform == Xamarin.Essentials.DevicePlatform.iOS)
            {
                hybridWebView.Source = "https://www.survey-portal.example/vue-xm-examine/index.html?uuid="+ SleepInterventionSystem.Helpers.Settings.Instance.UUID + "&isApp=true&channel_id=CHANNEL_ID_PLACEHOLDER#/questionInfo/questionListTest";
            }
            else
            {
                hybridWebView.Source = "https://www.survey-portal.example/vue-xm-examine/index.html?uuid="+ SleepInterventionSystem.Helpers.Settings.Instance.UUID + "&isApp=true#/questionInfo/questionListTest";

            }

        }
    }
}
