/*
 * Plays songs and reports what is playing through the iTunes application object. Only ITunesSong
 * instances with a non-null Track are acted on; any other song is never played and never reported
 * as playing. Each notification handler raises the current-track-changed event with whatever
 * GetCurrentItem returns.
 */
using iTunesLib;
using System.Security.Cryptography;

namespace Neat
{
    /// <summary>
    /// An iTunesLibrary is an implementation of SongLibrary backed by Apple's
    /// iTunes system.
    /// </summary>
    public partial class ITunesLibrary : SongLibrary
    {
        public ITunesLibrary()
        {
        }

        public override bool IsPlaying(Song song)
        {
            ITunesSong iTunesSong = song as ITunesSong;
            if (iTunesSong != null)
            {
                if (iTunesSong.Track != null)
                {
                    // The song counts as playing only when its Track is the track iTunes reports
                    // as current.
                    return iTunesApplication.CurrentTrack == iTunesSong.Track;
                }
            }
            return false;
        }

        public override void Play(Song song)
        {
            ITunesSong iTunesSong = song as ITunesSong;
            if (iTunesSong != null)
            {
                if (iTunesSong.Track != null)
                {
                    iTunesSong.Track.Play();
                }
            }
        }

        public override void StopPlaying()
        {
            iTunesApplication.Stop();
        }

        #region Notification handlers

        private void ITunesPlayerPlaying(object frompPlayer)
        {
            // iTunes starts playing
            this.RaiseCurrentTrackChanged(GetCurrentItem());
        }

        private void NeatPlayerPlaying(object frompPlayer)
        {
            // Neat starts playing
            this.RaiseCurrentTrackChanged(GetCurrentItem());
        }

        private void NeatPlayerStoped(object frompPlayer)
        {
            // Neat stops playing
            this.RaiseCurrentTrackChanged(GetCurrentItem());
        }

        private void MarqueeChanged()
        {
            this.RaiseCurrentTrackChanged(GetCurrentItem());
            // Listeners hear about the marquee change first, and iTunes is paused after that.
            iTunesApplication.Pause();
        }
        #endregion
    }
}
