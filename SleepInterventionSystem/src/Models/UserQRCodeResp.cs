/*
 * Holds the user's QR code value returned by the server.
 */
namespace SleepInterventionSystem.Models
{
    public class UserQRCodeResp
    {
        public string user_qrcode { get; set; }
    }
}
