using System;
using System.Net.Http;
using System.Text.Json;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;

namespace SleepInterventionSystem.Tests.Membership
{
    /// <summary>The server called as the app.</summary>
    internal static class MemberSteps
    {
        /// <summary>Calls the server in the app's session (the start's sign-in ends the sessions made before it).</summary>
        public static JsonElement CallInAppSession(this BackendServer server, string pathAndQuery)
        {
            using var client = new HttpClient { BaseAddress = new Uri(server.Address) };
            client.DefaultRequestHeaders.Add("Cookie", "JSESSIONID=" + Settings.Instance.JSESSIONID);
            return client.Call(pathAndQuery);
        }
    }
}
