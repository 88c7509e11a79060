// Stand-in for the dialogs of Xamarin.Forms.Platform.Android (not the package itself): pages are enabled as
// the platform shows them, and DisplayAlert / DisplayActionSheet are written as one line to standard output.
// A dialog takes the choice a test queued, else answers with its cancel choice.
using System;
using System.Collections.Concurrent;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class Dialogs
    {
        /// <summary>Choices for the next dialogs: the text of the button pressed (for an alert, its accept or cancel text).</summary>
        public static readonly ConcurrentQueue<string> QueuedChoices = new ConcurrentQueue<string>();

        static readonly object subscriber = new object();
        static bool subscribed;

        internal static void Attach(Application application)
        {
            application.DescendantAdded += (s, e) => { if (e.Element is Page page) page.IsPlatformEnabled = true; };
            application.ModalPushing += (s, e) => e.Modal.IsPlatformEnabled = true;
            application.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && application.MainPage != null)
                    Enable(application.MainPage);
            };
            if (application.MainPage != null)
                Enable(application.MainPage);
            if (subscribed)
                return;
            subscribed = true;
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) =>
            {
                var choice = Next();
                Console.WriteLine($"Alert: {args.Title} | {args.Message} [{args.Accept}] [{args.Cancel}] -> {choice ?? args.Cancel}");
                args.SetResult(choice != null && choice == args.Accept);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, args) =>
            {
                var choice = Next();
                Console.WriteLine($"ActionSheet: {args.Title} [{string.Join(", ", args.Buttons)}] -> {choice ?? args.Cancel}");
                args.SetResult(choice ?? args.Cancel);
            });
        }

        static string Next() => QueuedChoices.TryDequeue(out var choice) ? choice : null;

        static void Enable(Element element)
        {
            if (element is Page page)
                page.IsPlatformEnabled = true;
            foreach (var child in element.LogicalChildren)
                Enable(child);
        }
    }
}
