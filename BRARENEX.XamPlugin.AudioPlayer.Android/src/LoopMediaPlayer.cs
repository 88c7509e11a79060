/*
 * Plays one audio file in a gapless loop on Android by chaining two MediaPlayer instances prepared
 * from the same path. Load prepares the current player, then CreateNextMediaPlayer prepares a
 * second one and registers it with SetNextMediaPlayer so playback passes straight to it. On
 * completion the handler releases the finished player, promotes the next one and prepares a new
 * successor, so the chain keeps renewing itself. After Release sets hasRelease, playback, volume
 * and completion handling do nothing.
 */
using Android.Media;
using BRARENEX.XamPlugin.AudioPlayer.Interface;
using System;

[assembly: Xamarin.Forms.Dependency(typeof(BRARENEX.XamPlugin.AudioPlayer.Android.LoopMediaPlayer))]

namespace BRARENEX.XamPlugin.AudioPlayer.Android
{
    public class LoopMediaPlayer : ILoopMediaPlayer
    {
        MediaPlayer currentPlayer = null;
        MediaPlayer nextPlayer = null;

        public LoopMediaPlayer()
        {

        }

        public void Load(string filePath)
        {
            FilePath = filePath;
            try
            {
                // Any failure while preparing is swallowed, leaving currentPlayer possibly
                // unprepared or null; Start then does nothing or throws an IllegalStateException
                // that it catches.
                currentPlayer = new MediaPlayer() { Looping = false };
                currentPlayer?.SetDataSource(FilePath);
                currentPlayer?.Prepare();
                currentPlayer?.SetVolume((float)volume, (float)volume);
            }
            catch (Exception)
            { }
            CreateNextMediaPlayer();
        }

        void CreateNextMediaPlayer()
        {
            if (hasRelease)
                return;
            try
            {
                nextPlayer = new MediaPlayer() { Looping = false };
                nextPlayer?.SetDataSource(FilePath);
                nextPlayer?.Prepare();
                nextPlayer?.SetVolume((float)volume, (float)volume);
            }
            catch (Exception)
            { }
            // Release may have run during the blocking Prepare above, so the flag is checked again
            // before chaining.
            if (hasRelease)
                return;
            try
            {
                currentPlayer?.SetNextMediaPlayer(nextPlayer);
                // Each player gets this handler once, when it becomes current; Release(ref)
                // removes it again, so handlers never stack.
                currentPlayer.Completion += CurrentPlayer_Completion;
            }
            catch (Exception)
            {
            }
        }

        void CurrentPlayer_Completion(object sender, EventArgs e)
        {
            if (hasRelease)
                return;
            
            // The next player is already playing through SetNextMediaPlayer, so the finished one
            // can be released before it is promoted.
            Release(ref currentPlayer);
            currentPlayer = nextPlayer;
            CreateNextMediaPlayer();
        }

        public void Start()
        {
            if (hasRelease)
                return;
            try
            {
                currentPlayer?.Start();
            }
            catch (Java.Lang.IllegalStateException)
            { }
        }

        public void Pause()
        {
            if (hasRelease)
                return;
            try
            {
                currentPlayer?.Pause();
            }
            catch (Java.Lang.IllegalStateException)
            { }
        }

        public void Release()
        {
            if (hasRelease)
                return;
            hasRelease = true;

            Release(ref currentPlayer);
            Release(ref nextPlayer);
        }

        void SetVolume(double volume)
        {
            if (hasRelease)
                return;
            try
            {
                currentPlayer?.SetVolume((float)volume, (float)volume);
                nextPlayer?.SetVolume((float)volume, (float)volume);
            }
            catch (Java.Lang.IllegalStateException)
            { }
        }

        /// <summary>
        /// Takes the field by ref so it is also set to null. Unhooking the handler first keeps a
        /// released player from promoting anything.
        /// </summary>
        void Release(ref MediaPlayer player)
        {
            if (player == null)
                return;
            try
            {
                player.Completion -= CurrentPlayer_Completion;
                if (player.IsPlaying)
                {
                    player?.Pause();
                    player?.Stop();
                }
                player?.Reset();
                player?.Release();
            }
            catch (Java.Lang.IllegalStateException)
            { }
            player = null;
        }

        bool hasRelease = false;
        double volume = 1;

        public string FilePath { get; set; }
        public double Volume
        {
            get
            {
                // After release the reported volume is 0.
                if (hasRelease)
                    return 0d;
                return volume;
            }
            set
            {
                if (hasRelease)
                    return;
                double realVolume = value;
                // Clamps into 0–1: 1.5 becomes 1 and -0.2 becomes 0.
                realVolume = Math.Max(0d, realVolume);
                realVolume = Math.Min(1d, realVolume);
                SetVolume(realVolume);
                // The stored value is also applied to players created later.
                volume = realVolume;
            }
        }
    }
}
