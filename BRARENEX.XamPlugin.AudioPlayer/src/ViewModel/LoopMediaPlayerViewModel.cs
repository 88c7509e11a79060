/*
 * Prism view model that plays a list of Audio items through a platform ILoopMediaPlayer fetched
 * from Xamarin.Forms DependencyService, holding one player instance at a time. Switching tracks
 * fades the volume down in 0.01 steps every 50 ms, releases the old player, loads a new one for
 * the chosen file and fades back up to a target level. IsChangingAudio marks a switch or fade in
 * progress: it gates ChangeAudioCommand and makes overlapping switches and the public fade methods
 * return early. playerLock serializes volume access and player replacement against the background
 * fade loops, and Dispose releases the player so player calls made afterwards do nothing.
 */
using BRARENEX.XamPlugin.AudioPlayer.Interface;
using BRARENEX.XamPlugin.AudioPlayer.Model;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BRARENEX.XamPlugin.AudioPlayer.ViewModel
{
    public class LoopMediaPlayerViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// Single-item shortcut; volume defaults to full (1).
        /// </summary>
        public LoopMediaPlayerViewModel(Audio audio, double volume = 1f)
            : this(new Audio[] { audio }, volume) { }

        public LoopMediaPlayerViewModel(IEnumerable<Audio> audios, double volume = 1f)
        {
            foreach (var bg in audios)
            {
                Audios.Add(bg);
            }

            // With an empty list no player is fetched, so player stays null and Play, Pause and
            // Volume do nothing (Volume reads 0).
            if (Audios.Count > 0)
            {
                CurrentAudio = Audios[0];

                // NewInstance gives this view model its own player rather than a shared one; the
                // null-conditional call covers the case where no implementation is registered.
                player = DependencyService.Get<ILoopMediaPlayer>(DependencyFetchTarget.NewInstance);
                player?.Load(CurrentAudio.FilePath);

                // Set only after player exists, because the setter drops values while player is
                // null.
                Volume = volume;
            }
        }

        /// <summary>
        /// Set once by Dispose and checked at the top of each action and inside the fade loops.
        /// </summary>
        private bool hasDispose = false;

        private ILoopMediaPlayer player;

        /// <summary>
        /// Guards reads and writes of player, since the fade loops run on thread pool threads
        /// through Task.Run.
        /// </summary>
        private readonly object playerLock = new object();

        private ObservableCollection<Audio> audios = new ObservableCollection<Audio>();
        public ObservableCollection<Audio> Audios
        {
            get => audios;
            set => SetProperty(ref audios, value);
        }

        private Audio currentAudio;
        public Audio CurrentAudio
        {
            get => currentAudio;
            set => SetProperty(ref currentAudio, value);
        }

        public double Volume
        {
            get
            {
                lock (playerLock)
                {
                    // Returning 0 with no player also ends a running fade-out loop.
                    if (hasDispose || player == null)
                    {
                        return 0;
                    }
                    return player.Volume;
                }
            }
            set
            {
                lock (playerLock)
                {
                    if (hasDispose || player == null)
                    {
                        return;
                    }

                    player.Volume = value;
                }
                // Raised outside the lock and only when the value reached the player; unlike
                // SimpleAudioPlayerViewModel the value is passed on unclamped.
                RaisePropertyChanged();
            }
        }

        private DelegateCommand playCommand;
        public DelegateCommand PlayCommand =>
            playCommand ?? (playCommand = new DelegateCommand(Play));


        private DelegateCommand pauseCommand;
        public DelegateCommand PauseCommand =>
            pauseCommand ?? (pauseCommand = new DelegateCommand(Pause));

        public void Play()
        {
            if (hasDispose)
            {
                return;
            }

            player?.Start();
        }

        public void Pause()
        {
            if (hasDispose)
            {
                return;
            }

            player?.Pause();
        }

        private bool isChangingAudio = false;
        public bool IsChangingAudio
        {
            get => isChangingAudio;
            set => SetProperty(ref isChangingAudio, value);
        }

        private DelegateCommand<Audio> changeAudioCommand;
        /// <summary>
        /// ObservesProperty re-queries CanChangeAudio whenever IsChangingAudio changes, so bound
        /// controls are disabled during a switch.
        /// </summary>
        public DelegateCommand<Audio> ChangeAudioCommand =>
            changeAudioCommand ?? (changeAudioCommand = new DelegateCommand<Audio>(
                async audio => await ChangeAudioAsync(audio),
                CanChangeAudio).ObservesProperty(() => IsChangingAudio));

        private bool CanChangeAudio(Audio newAudio)
        {
            return !IsChangingAudio;
        }

        public async Task ChangeAudioAsync(Audio newAudio)
        {
            // Keeps the current level so the new track fades back to it, e.g. 0.6; if an earlier
            // fade-out left the volume at 0, the new track fades to 0 and stays silent.
            var originalVolume = Volume;

            await ChangeAudioAsync(newAudio, originalVolume);
        }

        public async Task ChangeAudioAsync(Audio newAudio, double newVolume)
        {
            if (hasDispose)
            {
                return;
            }

            if (IsChangingAudio)
            {
                return;
            }

            // Tracks match by lowercase file name without extension, so "a/Song.mp3" and
            // "b/song.wav" count as the same track and nothing happens.
            if (CurrentAudio != null && CurrentAudio.FileName == newAudio.FileName)
            {
                return;
            }

            // Names not yet in Audios are appended; a name already present is not added again
            // here.
            if (!Audios.Any(audio => audio.FileName == newAudio.FileName))
            {
                Audios.Add(newAudio);
            }

            // Set before the first await so a second call arriving during the fades stops at the
            // IsChangingAudio check above.
            IsChangingAudio = true;

            // false skips the IsChangingAudio gate, which this method already holds.
            await FadeOutAudioAsync(false);

            lock (playerLock)
            {
                // Release and replacement happen under playerLock, so Volume reads and writes from
                // the fade threads see either the old player or the new one, never a released one.
                player?.Release();
                player = null;

                // Dispose may have run during the fade-out; the method then stops with player left
                // null.
                if (hasDispose)
                {
                    return;
                }

                CurrentAudio = newAudio;
                player = DependencyService.Get<ILoopMediaPlayer>(DependencyFetchTarget.NewInstance);
                player?.Load(CurrentAudio.FilePath);
            }

            // Starts silent and ramps up, e.g. a target of 0.5 takes 50 steps of 0.01, about 2.5
            // s.
            Volume = 0;
            Play();

            await FadeInAudioAsync(newVolume, false);

            IsChangingAudio = false;
        }

        /// <summary>
        /// The public fade checks and holds IsChangingAudio, so it is ignored while a switch or
        /// another fade is running.
        /// </summary>
        public async Task FadeOutAudioAsync()
        {
            await FadeOutAudioAsync(true);
        }

        private async Task FadeOutAudioAsync(bool checkIsChangingAudio)
        {
            if (hasDispose)
            {
                return;
            }

            if (checkIsChangingAudio && IsChangingAudio)
            {
                return;
            }

            if (checkIsChangingAudio)
            {
                IsChangingAudio = true;
            }

            // Each step goes through the locked Volume property on a thread pool thread, so
            // PropertyChanged is raised from that thread.
            await Task.Run(async () =>
            {
                // From 1.0 this is about 100 steps, roughly 5 s; it stops early on dispose or when
                // the player is gone.
                while (!hasDispose && player != null && Volume > 0)
                {
                    Volume -= 0.01;
                    await Task.Delay(TimeSpan.FromMilliseconds(50));
                }
            });

            if (checkIsChangingAudio)
            {
                IsChangingAudio = false;
            }
        }

        public async Task FadeInAudioAsync(double targetVolume)
        {
            await FadeInAudioAsync(targetVolume, true);
        }

        private async Task FadeInAudioAsync(double targetVolume, bool checkIsChangingAudio)
        {
            if (hasDispose)
            {
                return;
            }

            if (checkIsChangingAudio && IsChangingAudio)
            {
                return;
            }

            if (checkIsChangingAudio)
            {
                IsChangingAudio = true;
            }

            // Clamped to 0..1, e.g. 1.5 becomes 1 and -0.2 becomes 0; the loop then runs while
            // Volume is still below it.
            targetVolume = Math.Max(0, targetVolume);
            targetVolume = Math.Min(1, targetVolume);

            await Task.Run(async () =>
            {
                while (!hasDispose && player != null && Volume < targetVolume)
                {
                    Volume += 0.01;
                    await Task.Delay(TimeSpan.FromMilliseconds(50));
                }
            });

            if (checkIsChangingAudio)
            {
                IsChangingAudio = false;
            }
        }

        public void Dispose()
        {
            if (hasDispose)
            {
                return;
            }

            // Flag is set before the lock so running fade loops and a pending switch stop at their
            // next check.
            hasDispose = true;

            lock (playerLock)
            {
                player?.Release();
                player = null;
            }
        }
    }
}
