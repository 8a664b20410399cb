using System;

namespace Evtero.Video
{
    /// <summary>
    /// Plays the frames of a decoder in time with the game's frame pulse, at the decoder's frame
    /// rate. CurrentFrame is the frame due now, uploaded into textures on the graphics device, so
    /// it is read where the game draws.
    /// </summary>
    public class VideoPlayer : IDisposable
    {
        private readonly IFramePulse _framePulse;
        private readonly VideoFrameSource _frameSource;
        private IVideoDecoder _decoder;
        private PlayerState _state = PlayerState.Stopped;
        private int _startFrame;
        private TimeSpan _playTime;
        private bool _firstPulse;
        // -1 while there is no frame to show: before Start and after Stop.
        private int _frameNumber = -1;

        /// <summary>
        /// Raised when the last frame has played, or Finish cut the playing short; never while
        /// looping.
        /// </summary>
        public event Action Done;

        public VideoPlayer(IPlatform platform, IFramePulse framePulse)
        {
            _frameSource = new VideoFrameSource(platform.GraphicsDevice);
            _framePulse = framePulse;
            _framePulse.FramePulsate += OnFramePulsate;
        }

        /// <summary>
        /// Whether the playing goes on from the first frame after the last.
        /// </summary>
        public bool Loop { get; set; }

        /// <summary>
        /// The player takes over the decoder it is given (its creator's reference) and releases
        /// it when another is set or the player is disposed. Setting a decoder stops the playing.
        /// </summary>
        public IVideoDecoder VideoDecoder
        {
            get { return _decoder; }
            set
            {
                if (value == _decoder)
                    return;
                Stop();
                _frameSource.Decoder = value;
                _decoder.Release();
                _decoder = value;
            }
        }

        /// <summary>
        /// The frame due now, or null when none is: before Start, after Stop, without a decoder
        /// or when the decoder gave no picture.
        /// </summary>
        public VideoFrame CurrentFrame
        {
            get { return _frameNumber < 0 ? null : _frameSource.GetFrame(_frameNumber); }
        }

        /// <summary>
        /// Plays from the given frame on.
        /// </summary>
        public void Start(int frame)
        {
            _startFrame = frame;
            _frameNumber = frame;
            _playTime = TimeSpan.Zero;
            _firstPulse = true;
            _state = PlayerState.Playing;
        }

        /// <summary>
        /// Stops the playing and shows no frame any more; Done is not raised.
        /// </summary>
        public void Stop()
        {
            _state = PlayerState.Stopped;
            _frameNumber = -1;
        }

        /// <summary>
        /// Ends the playing now as if it had run out: the last frame shows and Done is raised.
        /// Does nothing when the player is not playing.
        /// </summary>
        public void Finish()
        {
            if (_state == PlayerState.Playing)
                End();
        }

        public void Dispose()
        {
            _framePulse.FramePulsate -= OnFramePulsate;
            _frameSource.Dispose();
            _decoder.Release();
            _decoder = null;
        }

        private void OnFramePulsate(GameTime time)
        {
            if (_state != PlayerState.Playing)
                return;

            int totalFrames = _decoder != null ? _decoder.Description.TotalFrames : 0;
            if (totalFrames <= 0)
            {
                // Nothing to play: done at once, looping or not.
                End();
                return;
            }

            // The first pulse after Start adds nothing, so time before Start is not counted (as
            // ActionActivator does). The time is counted in ticks, so that a whole number of
            // frame times gives exactly that many frames.
            if (_firstPulse)
                _firstPulse = false;
            else
                _playTime += time.ElapsedTime;
            long playedFrames = (long)(_playTime.Ticks * (double)_decoder.Description.FrameRate) / TimeSpan.TicksPerSecond;
            long frame = _startFrame + playedFrames;
            if (frame < totalFrames)
                _frameNumber = (int)frame;
            else if (Loop)
                _frameNumber = (int)(frame % totalFrames);
            else
                End();
        }

        private void End()
        {
            _state = PlayerState.Stopped;
            int totalFrames = _decoder != null ? _decoder.Description.TotalFrames : 0;
            _frameNumber = totalFrames - 1;
            if (Done != null)
                Done();
        }
    }
}
