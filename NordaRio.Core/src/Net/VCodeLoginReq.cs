/*
 * Carries the phone number, verification code and device details that
 * WebController.VCodeLoginAsync sends as query parameters.
 */
namespace NordaRio.Core.Net
{
    public class VCodeLoginReq
    {
        public string MobilePhone { get; set; }

        public string VCode { get; set; }

        public string PhoneSystem { get; set; }

        public string PhoneVersion { get; set; }

        public string PhoneBrand { get; set; }

        public string PhoneModel { get; set; }
    }
}
