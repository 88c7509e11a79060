// Stand-in for the Acr.UserDialogs package (not the package itself): what the dialogs would show on the
// phone's screen is written as one line to standard output. An action sheet takes the choice a test put
// in UserDialogs.QueuedChoices, else answers with its cancel text.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black,
        Clear,
        Gradient,
        None
    }

    public interface IUserDialogs
    {
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
        IDisposable Alert(string message, string title = null, string okText = null);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
    }

    public static partial class UserDialogs
    {
        /// <summary>
        /// Choices for the next action sheets, taken one per sheet (for tests). A choice that is not
        /// one of the sheet's buttons counts as cancel.
        /// </summary>
        public static ConcurrentQueue<string> QueuedChoices { get; } = new ConcurrentQueue<string>();

        public static IUserDialogs Instance { get; set; } = new ConsoleUserDialogs();
    }

    class ConsoleUserDialogs : IUserDialogs
    {
        public void ShowLoading(string title = null, MaskType? maskType = null) =>
            Console.WriteLine("Loading: " + title);

        public void HideLoading() => Console.WriteLine("Loading hidden");

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            Console.WriteLine("Alert: " + (string.IsNullOrEmpty(title) ? "" : title + ": ") + message);
            return new Closed();
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var choices = (buttons ?? new string[0]).Concat(new[] { destructive, cancel }).Where(b => !string.IsNullOrEmpty(b)).ToArray();
            var answer = cancel;
            if (UserDialogs.QueuedChoices.TryDequeue(out var queued) && choices.Contains(queued))
                answer = queued;
            Console.WriteLine("ActionSheet: " + title + " [" + string.Join(" | ", choices) + "] -> " + answer);
            return Task.FromResult(answer);
        }

        class Closed : IDisposable
        {
            public void Dispose() { }
        }
    }
}
