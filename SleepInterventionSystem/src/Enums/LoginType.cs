/*
 * Three sign-in methods: password, verification code, or WeChat, valued 0 to 2.
 */
namespace SleepInterventionSystem.Enums
{
    public enum LoginType
    {
        Password,
        VCode,
        WeChat
    }
}
