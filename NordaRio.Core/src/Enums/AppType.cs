/*
 * Passed from UserController.VCodeLoginAsync to WebController.VCodeLoginAsync with each login.
 */
namespace NordaRio.Core.Enums
{
    public enum AppType
    {
        Sleep,
        Refresh
    }
}
