using Android.App;
using Android.Content;

namespace SelreLix.Droid.Controls
{
    /// <summary>
    /// An activity result passed on to the file chooser ("ChooseFile" message).
    /// </summary>
    public class ActivityResult
    {
        public int RequestCode { get; set; }

        public Result ResultCode { get; set; }

        public Intent Data { get; set; }
    }
}
