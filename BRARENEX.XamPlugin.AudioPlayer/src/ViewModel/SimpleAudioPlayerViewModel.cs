/*
 * Prism view model that plays a list of Audio items with Plugin.SimpleAudioPlayer, holding one
 * ISimpleAudioPlayer at a time. A track is loaded by opening its file as a stream. Switching
 * disposes the old player, creates a new one, loads the new file and starts it at once, with no
 * fading. Volume is clamped to 0..1; it, Play and Pause do nothing while the player is missing or
 * after Dispose.
 */
using BRARENEX.XamPlugin.AudioPlayer.Model;
using Plugin.SimpleAudioPlayer;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace BRARENEX.XamPlugin.AudioPlayer.ViewModel
{
    public class SimpleAudioPlayerViewModel : BindableBase, IDisposable
    {
        public SimpleAudioPlayerViewModel(Audio audio, double volume = 1f)
            : this(new Audio[] { audio }, volume) { }

        public SimpleAudioPlayerViewModel(Audio[] audios, double volume = 1f)
        {
            foreach (var bg in audios)
            {
                Audios.Add(bg);
            }

            // An empty array leaves player null, so Play, Pause and Volume do nothing until
            // ChangeAudio creates a player.
            if (Audios.Count > 0)
            {
                CurrentAudio = Audios[0];

                player = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
                Load(CurrentAudio.FilePath);

                Volume = volume;
            }
        }

        private bool hasDispose = false;

        private ISimpleAudioPlayer player;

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
                if (hasDispose || player == null)
                {
                    return 0;
                }
                return player.Volume;
            }
            set
            {
                if (hasDispose || player == null)
                {
                    return;
                }

                value = Math.Max(0, value);
                value = Math.Min(1, value);

                player.Volume = value;
                RaisePropertyChanged();
            }
        }

        private DelegateCommand playCommand;
        public DelegateCommand PlayCommand =>
            playCommand ?? (playCommand = new DelegateCommand(Play));


        private DelegateCommand pauseCommand;
        public DelegateCommand PauseCommand =>
            pauseCommand ?? (pauseCommand = new DelegateCommand(Pause));

        private DelegateCommand<Audio> changeAudioCommand;
        public DelegateCommand<Audio> ChangeAudioCommand =>
            changeAudioCommand ?? (changeAudioCommand = new DelegateCommand<Audio>(ChangeAudio));

        private void Load(string filePath)
        {
            if (hasDispose)
            {
                return;
            }

            // File.OpenRead throws if the file cannot be opened, which propagates out of the
            // constructor or ChangeAudio; the stream is closed as soon as Load returns.
            using (var fileStream = File.OpenRead(filePath))
            {
                player?.Load(fileStream);
            }   
        }

        public void Play()
        {
            if (hasDispose)
            {
                return;
            }

            player?.Play();
        }

        public void Pause()
        {
            if (hasDispose)
            {
                return;
            }

            // Pausing is skipped when the player is not currently playing.
            if (player != null && player.IsPlaying)
            {
                player?.Pause();
            }
        }

        public void ChangeAudio(Audio newAudio)
        {
            // With no player this reads 0, e.g. after construction with an empty array the new
            // track starts at volume 0.
            var originalVolume = Volume;

            ChangeAudio(newAudio, originalVolume);
        }

        public void ChangeAudio(Audio newAudio, double newVolume)
        {
            if (hasDispose)
            {
                return;
            }

            // The same name as the current track only resumes playback instead of reloading it.
            if (CurrentAudio != null && CurrentAudio.FileName == newAudio.FileName)
            {
                Play();
                return;
            }

            if (!Audios.Any(audio => audio.FileName == newAudio.FileName))
            {
                Audios.Add(newAudio);
            }

            // The old player is disposed synchronously before the new one is created; there is no
            // fade.
            player?.Dispose();
            player = null;

            if (hasDispose)
            {
                return;
            }

            CurrentAudio = newAudio;
            player = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            Load(CurrentAudio.FilePath);

            // Applied to the new player after Load; the setter clamps it, e.g. 1.3 plays at 1.
            Volume = newVolume;
            Play();
        }

        public void Dispose()
        {
            if (hasDispose)
            {
                return;
            }

            hasDispose = true;

            player?.Dispose();
            player = null;
        }
    }
}
