/*
 * Plays timed audio schedules on five independent tracks: four looping players with fades and one
 * simple player. Callers download the referenced files into directoryPath with
 * DownloadAudiosAsync, then pass AudioPlan entries to DoAudioPlansAsync. That method splits the
 * entries by track, resets the track's second counter and restarts its one-second timer. Each tick
 * advances the counter and applies the plan due at that exact second, which creates, switches,
 * pauses or re-levels the track's player. DisposeAsync sets a flag that the public async methods
 * check, tears down the timers, fades out the loop players and releases every player.
 */
using BRARENEX.XamPlugin.AudioPlayer.Model;
using BRARENEX.XamPlugin.AudioPlayer.ViewModel;
using BRARENEX.XamPlugin.Downloader;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Xamarin.Forms;

namespace BRARENEX.XamPlugin.Solution
{
    /// <summary>
    /// Setters go through SetProperty from BindableBase, so a view can bind to each track's player,
    /// elapsed seconds and active plan list and see their changes.
    /// </summary>
    public class AudioManager : BindableBase
    {
        /// <summary>
        /// Set once by DisposeAsync and never cleared; the async methods check it before starting
        /// and again after their awaits.
        /// </summary>
        private bool hasDispose = false;
        /// <summary>
        /// Joined to each file name by plain string concatenation, so it must already end with its
        /// separator: "dir/" plus "a.mp3" gives "dir/a.mp3".
        /// </summary>
        private readonly string directoryUri;
        /// <summary>
        /// Downloads are saved here, and players load from the same Path.Combine result, so a file
        /// must be downloaded before a Change plan naming it runs.
        /// </summary>
        private readonly string directoryPath;

        /// <summary>
        /// Tracks 1 to 4 use looping players, which stay null until the track's first Change plan
        /// creates one.
        /// </summary>
        private LoopMediaPlayerViewModel loopPlayer1;
        private LoopMediaPlayerViewModel loopPlayer2;
        private LoopMediaPlayerViewModel loopPlayer3;
        private LoopMediaPlayerViewModel loopPlayer4;
        private SimpleAudioPlayerViewModel simplePlayer5;
        public LoopMediaPlayerViewModel LoopPlayer1 { get => loopPlayer1; set => SetProperty(ref loopPlayer1, value); }
        public LoopMediaPlayerViewModel LoopPlayer2 { get => loopPlayer2; set => SetProperty(ref loopPlayer2, value); }
        public LoopMediaPlayerViewModel LoopPlayer3 { get => loopPlayer3; set => SetProperty(ref loopPlayer3, value); }
        public LoopMediaPlayerViewModel LoopPlayer4 { get => loopPlayer4; set => SetProperty(ref loopPlayer4, value); }
        public SimpleAudioPlayerViewModel SimplePlayer5 { get => simplePlayer5; set => SetProperty(ref simplePlayer5, value); }

        /// <summary>
        /// One timer per track; DisposeTimer sets these to null, after which the null-conditional
        /// calls on them do nothing.
        /// </summary>
        private Timer timer1;
        private Timer timer2;
        private Timer timer3;
        private Timer timer4;
        private Timer timer5;


        /// <summary>
        /// Seconds since the track's current plan list started; DoAudioPlansAsync resets it to 0
        /// and each tick adds 1.
        /// </summary>
        private int currentSeconds1 = 0;
        private int currentSeconds2 = 0;
        private int currentSeconds3 = 0;
        private int currentSeconds4 = 0;
        private int currentSeconds5 = 0;
        public int CurrentSeconds1 { get => currentSeconds1; private set => SetProperty(ref currentSeconds1, value); }
        public int CurrentSeconds2 { get => currentSeconds2; private set => SetProperty(ref currentSeconds2, value); }
        public int CurrentSeconds3 { get => currentSeconds3; private set => SetProperty(ref currentSeconds3, value); }
        public int CurrentSeconds4 { get => currentSeconds4; private set => SetProperty(ref currentSeconds4, value); }
        public int CurrentSeconds5 { get => currentSeconds5; private set => SetProperty(ref currentSeconds5, value); }

        /// <summary>
        /// Plans for one track, matched against the counter by PlanSeconds; null until
        /// DoAudioPlansAsync first supplies plans for that track.
        /// </summary>
        private List<AudioPlan> currentAudioPlans1;
        private List<AudioPlan> currentAudioPlans2;
        private List<AudioPlan> currentAudioPlans3;
        private List<AudioPlan> currentAudioPlans4;
        private List<AudioPlan> currentAudioPlans5;
        public List<AudioPlan> CurrentAudioPlans1 { get => currentAudioPlans1; private set => SetProperty(ref currentAudioPlans1, value); }
        public List<AudioPlan> CurrentAudioPlans2 { get => currentAudioPlans2; private set => SetProperty(ref currentAudioPlans2, value); }
        public List<AudioPlan> CurrentAudioPlans3 { get => currentAudioPlans3; private set => SetProperty(ref currentAudioPlans3, value); }
        public List<AudioPlan> CurrentAudioPlans4 { get => currentAudioPlans4; private set => SetProperty(ref currentAudioPlans4, value); }
        public List<AudioPlan> CurrentAudioPlans5 { get => currentAudioPlans5; private set => SetProperty(ref currentAudioPlans5, value); }


        public AudioManager(string directoryUri, string directoryPath)
        {
            this.directoryUri = directoryUri;
            this.directoryPath = directoryPath;

            // Each timer fires every 1000 ms and repeats until stopped. The timers are created
            // stopped and only start in DoAudioPlansAsync, and Elapsed runs on a thread-pool
            // thread.
            timer1 = new Timer(1000) { AutoReset = true };
            timer1.Elapsed += Timer1_Elapsed;

            timer2 = new Timer(1000) { AutoReset = true };
            timer2.Elapsed += Timer2_Elapsed;

            timer3 = new Timer(1000) { AutoReset = true };
            timer3.Elapsed += Timer3_Elapsed;

            timer4 = new Timer(1000) { AutoReset = true };
            timer4.Elapsed += Timer4_Elapsed;

            timer5 = new Timer(1000) { AutoReset = true };
            timer5.Elapsed += Timer5_Elapsed;
        }

        /// <summary>
        /// Downloads each distinct non-empty file name one at a time, in list order. Returns null
        /// when all succeed; on the first failure it stops and returns that file name with its
        /// exception. A disposed manager returns an empty name with InvalidOperationException.
        /// audioPlans must not be null. Example: names a.mp3, a.mp3, "", b.mp3 download only a.mp3
        /// and then b.mp3.
        /// </summary>
        public async Task<Tuple<string, Exception>> DownloadAudiosAsync(List<AudioPlan> audioPlans, int timeoutSeconds = 100, bool isOverwrite = false, DownloaderType downloaderType = DownloaderType.HttpDownloader)
        {
            if (hasDispose) return new Tuple<string, Exception>("", new InvalidOperationException("AudioManager已经被Dispose"));
            var fileNamesWithExtension = audioPlans
                .Select((audioPlan) => audioPlan.FileNameWithExtension)
                .Where((fileNameWithExtension) => !string.IsNullOrEmpty(fileNameWithExtension))
                .Distinct();
            foreach (var fileNameWithExtension in fileNamesWithExtension)
            {
                // Disposal during an await ends the loop with the same null result as success.
                if (hasDispose) return null;
                var fileUri = directoryUri + fileNameWithExtension;
                var filePath = Path.Combine(directoryPath, fileNameWithExtension);
                try
                {
                    switch (downloaderType)
                    {
                        case DownloaderType.HttpDownloader:
                            await HttpDownloader.DownloadFileAsync(fileUri, filePath, timeoutSeconds: timeoutSeconds, isOverwrite: isOverwrite);
                            break;
                        case DownloaderType.PlatformDownloader:
                            await PlatformDownloader.DownloadFileAsync(fileUri, filePath, isOverwrite: isOverwrite);
                            break;
                        default:
                            // The catch just below turns an unknown downloader type into the tuple
                            // for the first file.
                            throw new ArgumentException(nameof(downloaderType));
                    }
                }
                catch (Exception e)
                {
                    return new Tuple<string, Exception>(fileNameWithExtension, e);
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the schedule only for tracks that have at least one plan in the list; absent
        /// tracks keep running their previous plans. Plans whose AudioTrack matches none of Track1
        /// to Track5 are ignored. Tracks are handled in order 1 to 5, so a wait on one track delays
        /// the later ones.
        /// </summary>
        public async Task DoAudioPlansAsync(List<AudioPlan> audioPlans)
        {
            if (hasDispose) return;
            if (audioPlans == null || audioPlans.Count == 0) return;
            var audioPlansTrack1 = audioPlans.Where((audioPlan) => audioPlan.AudioTrack == (int)AudioTrack.Track1).ToList();
            var audioPlansTrack2 = audioPlans.Where((audioPlan) => audioPlan.AudioTrack == (int)AudioTrack.Track2).ToList();
            var audioPlansTrack3 = audioPlans.Where((audioPlan) => audioPlan.AudioTrack == (int)AudioTrack.Track3).ToList();
            var audioPlansTrack4 = audioPlans.Where((audioPlan) => audioPlan.AudioTrack == (int)AudioTrack.Track4).ToList();
            var audioPlansTrack5 = audioPlans.Where((audioPlan) => audioPlan.AudioTrack == (int)AudioTrack.Track5).ToList();
            if (audioPlansTrack1.Count > 0)
            {
                // The timer is stopped before the plan list is swapped, and the loop polls once a
                // second until the player no longer reports IsChangingAudio.
                timer1?.Stop();
                while (LoopPlayer1 != null && LoopPlayer1.IsChangingAudio) await Task.Delay(1000);
                // The wait may span a DisposeAsync call, after which no new plans are started.
                if (hasDispose) return;
                CurrentAudioPlans1 = audioPlansTrack1;
                CurrentSeconds1 = 0;
                // Runs any plan at second 0 at once, because the first tick arrives a second later
                // and moves the counter to 1.
                DoCurrentAudioPlan1();
                timer1?.Start();
            }

            if (audioPlansTrack2.Count > 0)
            {
                timer2?.Stop();
                while (LoopPlayer2 != null && LoopPlayer2.IsChangingAudio) await Task.Delay(1000);
                if (hasDispose) return;
                CurrentAudioPlans2 = audioPlansTrack2;
                CurrentSeconds2 = 0;
                DoCurrentAudioPlan2();
                timer2?.Start();
            }

            if (audioPlansTrack3.Count > 0)
            {
                timer3?.Stop();
                while (LoopPlayer3 != null && LoopPlayer3.IsChangingAudio) await Task.Delay(1000);
                if (hasDispose) return;
                CurrentAudioPlans3 = audioPlansTrack3;
                CurrentSeconds3 = 0;
                DoCurrentAudioPlan3();
                timer3?.Start();
            }

            if (audioPlansTrack4.Count > 0)
            {
                timer4?.Stop();
                while (LoopPlayer4 != null && LoopPlayer4.IsChangingAudio) await Task.Delay(1000);
                if (hasDispose) return;
                CurrentAudioPlans4 = audioPlansTrack4;
                CurrentSeconds4 = 0;
                DoCurrentAudioPlan4();
                timer4?.Start();
            }

            if (audioPlansTrack5.Count > 0)
            {
                // Track 5 swaps its plans without waiting and without rechecking disposal.
                timer5?.Stop();
                CurrentAudioPlans5 = audioPlansTrack5;
                CurrentSeconds5 = 0;
                DoCurrentAudioPlan5();
                timer5?.Start();
            }
        }

        /// <summary>
        /// Only halts the ticks; the player and plan list stay as they are, and the next
        /// DoAudioPlansAsync for this track counts again from 0.
        /// </summary>
        public void StopAudioPlans1()
        {
            timer1?.Stop();
        }

        public void StopAudioPlans2()
        {
            timer2?.Stop();
        }

        public void StopAudioPlans3()
        {
            timer3?.Stop();
        }

        public void StopAudioPlans4()
        {
            timer4?.Stop();
        }

        public void StopAudioPlans5()
        {
            timer5?.Stop();
        }

        /// <summary>
        /// With plans at seconds 0, 5 and 30, the fifth tick sets the counter to 5 and runs the
        /// second plan. Ticks after 30 find no plan and change nothing, while the timer keeps
        /// running.
        /// </summary>
        private void Timer1_Elapsed(object sender, ElapsedEventArgs e)
        {
            CurrentSeconds1 += 1;
            DoCurrentAudioPlan1();
        }

        private void Timer2_Elapsed(object sender, ElapsedEventArgs e)
        {
            CurrentSeconds2 += 1;
            DoCurrentAudioPlan2();
        }

        private void Timer3_Elapsed(object sender, ElapsedEventArgs e)
        {
            CurrentSeconds3 += 1;
            DoCurrentAudioPlan3();
        }

        private void Timer4_Elapsed(object sender, ElapsedEventArgs e)
        {
            CurrentSeconds4 += 1;
            DoCurrentAudioPlan4();
        }

        private void Timer5_Elapsed(object sender, ElapsedEventArgs e)
        {
            CurrentSeconds5 += 1;
            DoCurrentAudioPlan5();
        }

        private void DoCurrentAudioPlan1()
        {
            var currentAudioPlan = GetCurrentAudioPlan(CurrentAudioPlans1, CurrentSeconds1);
            // The result is assigned back through the property, so a newly created player raises a
            // change notification; this runs on the timer's thread.
            LoopPlayer1 = DoCurrentAudioPlan(currentAudioPlan, LoopPlayer1);
        }

        private void DoCurrentAudioPlan2()
        {
            var currentAudioPlan = GetCurrentAudioPlan(CurrentAudioPlans2, CurrentSeconds2);
            LoopPlayer2 = DoCurrentAudioPlan(currentAudioPlan, LoopPlayer2);
        }

        private void DoCurrentAudioPlan3()
        {
            var currentAudioPlan = GetCurrentAudioPlan(CurrentAudioPlans3, CurrentSeconds3);
            LoopPlayer3 = DoCurrentAudioPlan(currentAudioPlan, LoopPlayer3);
        }

        private void DoCurrentAudioPlan4()
        {
            var currentAudioPlan = GetCurrentAudioPlan(CurrentAudioPlans4, CurrentSeconds4);
            LoopPlayer4 = DoCurrentAudioPlan(currentAudioPlan, LoopPlayer4);
        }

        private void DoCurrentAudioPlan5()
        {
            var currentAudioPlan = GetCurrentAudioPlan(CurrentAudioPlans5, CurrentSeconds5);
            // Returning early means the main thread is called only on seconds that have a plan;
            // the simple player is created and changed there.
            if (currentAudioPlan == null) return;
            Device.BeginInvokeOnMainThread(() => SimplePlayer5 = DoCurrentAudioPlan(currentAudioPlan, SimplePlayer5));
        }

        /// <summary>
        /// Picks the first plan, in list order, whose PlanSeconds equals the counter exactly, so a
        /// second plan for the same second never runs. A null or empty list gives null.
        /// </summary>
        private AudioPlan GetCurrentAudioPlan(List<AudioPlan> currentAudioPlans, int currentSeconds)
        {
            if (currentAudioPlans == null || currentAudioPlans.Count == 0) return null;
            var currentAudioPlan = currentAudioPlans
                .Where((audioPlan) => audioPlan.PlanSeconds == currentSeconds)
                .FirstOrDefault();
            return currentAudioPlan;
        }

        /// <summary>
        /// Applies one plan to a looping player and returns the player to store, which may be a new
        /// instance. A null plan, or an Operation other than Change, Pause or Volume, leaves it
        /// untouched.
        /// </summary>
        private LoopMediaPlayerViewModel DoCurrentAudioPlan(AudioPlan currentAudioPlan, LoopMediaPlayerViewModel loopPlayer)
        {
            if (currentAudioPlan == null) return loopPlayer;
            var operation = currentAudioPlan.Operation;
            var fileNameWithExtension = currentAudioPlan.FileNameWithExtension;
            var volume = currentAudioPlan.Volume;
            switch (operation)
            {
                case (int)AudioOperation.Change:
                    if (string.IsNullOrEmpty(fileNameWithExtension)) break;
                    var changedAudio = new Audio(Path.Combine(directoryPath, fileNameWithExtension));
                    // A new loop player starts at volume 0 and fades in to the plan's volume.
                    // Neither the fade nor ChangeAudioAsync is awaited, so the tick returns first;
                    // DoAudioPlansAsync waits on IsChangingAudio before replacing plans.
                    if (loopPlayer == null)
                    {
                        loopPlayer = new LoopMediaPlayerViewModel(changedAudio, 0);
                        loopPlayer?.Play();
                        loopPlayer?.FadeInAudioAsync(volume);
                    }
                    else
                    {
                        loopPlayer?.ChangeAudioAsync(changedAudio, volume);
                    }
                    break;

                case (int)AudioOperation.Pause:
                    loopPlayer?.Pause();
                    break;

                case (int)AudioOperation.Volume:
                    // Pause and Volume plans that arrive before the first Change have no player
                    // and are skipped.
                    if (loopPlayer == null) break;
                    loopPlayer.Volume = volume;
                    break;
            }
            return loopPlayer;
        }

        /// <summary>
        /// Same dispatch as the loop overload, but a new simple player starts at the plan's volume
        /// with no fade and switches audio through ChangeAudio.
        /// </summary>
        private SimpleAudioPlayerViewModel DoCurrentAudioPlan(AudioPlan currentAudioPlan, SimpleAudioPlayerViewModel simplePlayer)
        {
            if (currentAudioPlan == null) return simplePlayer;
            var operation = currentAudioPlan.Operation;
            var fileNameWithExtension = currentAudioPlan.FileNameWithExtension;
            var volume = currentAudioPlan.Volume;
            switch (operation)
            {
                case (int)AudioOperation.Change:
                    if (string.IsNullOrEmpty(fileNameWithExtension)) break;
                    var changedAudio = new Audio(Path.Combine(directoryPath, fileNameWithExtension));
                    if (simplePlayer == null)
                    {
                        simplePlayer = new SimpleAudioPlayerViewModel(changedAudio, volume);
                        simplePlayer?.Play();
                    }
                    else
                    {
                        simplePlayer?.ChangeAudio(changedAudio, volume);
                    }
                    break;

                case (int)AudioOperation.Pause:
                    simplePlayer?.Pause();
                    break;

                case (int)AudioOperation.Volume:
                    if (simplePlayer == null) break;
                    simplePlayer.Volume = volume;
                    break;
            }
            return simplePlayer;
        }

        /// <summary>
        /// Taken by ref so the field itself becomes null, which makes later timer calls in
        /// DoAudioPlansAsync and the Stop methods do nothing.
        /// </summary>
        private void DisposeTimer(ref Timer timer)
        {
            timer?.Stop();
            timer?.Close();
            timer?.Dispose();
            timer = null;
        }


        /// <summary>
        /// A second call returns at once. Timers are torn down first so the schedules stop
        /// advancing before the players are released.
        /// </summary>
        public async Task DisposeAsync()
        {
            if (hasDispose) return;
            hasDispose = true;
            DisposeTimer(ref timer1);
            DisposeTimer(ref timer2);
            DisposeTimer(ref timer3);
            DisposeTimer(ref timer4);
            DisposeTimer(ref timer5);
            // The simple player is released on the main thread, where it was created; this call is
            // posted, not awaited.
            Device.BeginInvokeOnMainThread(() => 
            {
                SimplePlayer5?.Dispose();
                SimplePlayer5 = null;
            });
            // The loop players fade out in parallel and are disposed only after all fades
            // complete; the capacity of 4 matches the four loop tracks.
            var fadeOutTasks = new List<Task>(4);
            if (LoopPlayer1 != null) fadeOutTasks.Add(LoopPlayer1.FadeOutAudioAsync());
            if (LoopPlayer2 != null) fadeOutTasks.Add(LoopPlayer2.FadeOutAudioAsync());
            if (LoopPlayer3 != null) fadeOutTasks.Add(LoopPlayer3.FadeOutAudioAsync());
            if (LoopPlayer4 != null) fadeOutTasks.Add(LoopPlayer4.FadeOutAudioAsync());
            await Task.WhenAll(fadeOutTasks);
            LoopPlayer1?.Dispose();
            LoopPlayer1 = null;
            LoopPlayer2?.Dispose();
            LoopPlayer2 = null;
            LoopPlayer3?.Dispose();
            LoopPlayer3 = null;
            LoopPlayer4?.Dispose();
            LoopPlayer4 = null;
        }
    }
}
