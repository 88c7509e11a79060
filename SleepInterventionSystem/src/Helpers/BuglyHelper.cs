/*
 * Forwards an exception to subscribers of the "CatchException" message, using a fresh object as
 * the sender.
 */
using System;

using Xamarin.Forms;

namespace SleepInterventionSystem.Helpers
{
    public static class BuglyHelper
    {
        public static void CatchException(Exception e)
        {
            MessagingCenter.Send(new object(), "CatchException", e);
        }
    }
}
