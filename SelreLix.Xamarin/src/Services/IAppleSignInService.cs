using System.Threading.Tasks;

namespace SelreLix.Xamarin.Services
{
    /// <summary>
    /// Sign in with Apple; only platforms that have it register an implementation.
    /// </summary>
    public interface IAppleSignInService
    {
        /// <summary>
        /// Returns null when the user cancels or the sign-in fails.
        /// </summary>
        Task<AppleAccount> SignInAsync();
    }

    public class AppleAccount
    {
        public string UserId { get; set; }

        public string Name { get; set; }
    }
}
