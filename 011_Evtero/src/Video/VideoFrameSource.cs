using System;
using Evtero.Graphics;

namespace Evtero.Video
{
    public class VideoFrameSource:IDisposable
    {
        /// <summary>
        /// The number of texture sets in the ring. It is read only when textures are created, so a
        /// change affects later creations only.
        /// </summary>
        public static int DefaultVideoBufferLevel = 2;

        VideoFrameRaw lastRawFrame;
        VideoFrame lastVideoFrame;
        BufferedTexturesManager textureManager;//video textures managed in a simple ring-buffer fashion
        IVideoDecoder decoder;
        IGraphicsDevice device;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">The master graphics device in charge of rendering </param>
        /// <param name="decoder">
        /// optional:<see cref="IVideoDecoder"/> to use as the video decoder <para/>
        /// If set to null, no-video will be loaded(<seealso cref="GetFrame(int)"/> will return null) <para/>
        /// You can set another <see cref="IVideoDecoder"/> later use the <see cref="Decoder"/> property
        /// </param>
        public VideoFrameSource(IGraphicsDevice device, IVideoDecoder decoder):this(device)
        {
            this.Decoder=decoder;
        }
        public VideoFrameSource(IGraphicsDevice device)
        {
            this.device=device;
            this.device.DeviceReady+=OnDeviceReady;
            this.device.DeviceLost+=OnDeviceLost;
        }

        /// <summary>
        /// Set/Get current frame decoder for this frame source
        /// </summary>
        public IVideoDecoder Decoder
        {
            get { return decoder; }
            set
            {
                // Texture count and sizes come from the decoder's description, so the old textures
                // and cached frame are dropped and rebuilt for the new decoder on the next
                // GetFrame.
                FreeTexture();
                lastRawFrame=null;

                decoder.Release();
                decoder=value;

                // This source holds one reference to its current decoder, which it releases when
                // the decoder is replaced or the source is disposed.
                decoder.AddReference();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Get the video frame by its zero based frame-number
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        public VideoFrame GetFrame(int frame)
        {
            VideoFrame retval=null;
            if(device.Status==GraphicsDeviceStatus.Normal&&decoder!=null)
            {
                // Textures are created lazily and only while the device is Normal, so after a loss
                // they are rebuilt here on the next request.
                InitializeTexture();

                if(frame>=0&&frame<decoder.Description.TotalFrames)
                {
                    VideoFrameRaw curRawFrame=null;
                    // Decoding runs only when the requested number differs from the cached raw
                    // frame, so repeated requests for one frame decode it once.
                    if(lastRawFrame==null||lastRawFrame.FrameNumber!=frame)
                    {//just decode, dont copy data to texture
                        lastRawFrame=decoder.DecodeFrame(frame);
                    }

                    curRawFrame=lastRawFrame;
                    if(curRawFrame!=null)// we have a frame to send
                    {
                        // lastVideoFrame is null after device loss or a decoder change, which
                        // forces a fresh upload even when the raw frame is unchanged.
                        if(lastVideoFrame==null||lastVideoFrame.FrameNumber!=curRawFrame.FrameNumber)
                        {//pump the texture
                            lastVideoFrame=Convert2VideoFrame(lastRawFrame);
                        }

                    }
                    // If decoding returned null, the previous lastVideoFrame is returned, which
                    // may hold another frame number or be null.
                    retval=(VideoFrame)lastVideoFrame;
                }
            }
            return retval;
        }

        private void Dispose(bool disposing)
        {
            if(disposing)
            {
                lastRawFrame=null;
                FreeTexture();
                device.DeviceReady-=OnDeviceReady;
                device.DeviceLost-=OnDeviceLost;
                decoder.Release();
                decoder=null;
            }
        }

        /// <summary>
        /// The device's event handlers reference this object, so it is not collected while the
        /// device lives and subscribed. Dispose(false) touches nothing.
        /// </summary>
        ~VideoFrameSource()
        {
            Dispose(false);
        }

        #region device/texture handling related

        private void OnDeviceReady()
        {
           // lastRawFrame survives device loss because FreeTexture clears only the textures and
           // lastVideoFrame, so asking for its number again re-uploads the cached planes without
           // decoding.
           if(lastRawFrame!=null)//get the last frame back
               GetFrame(lastRawFrame.FrameNumber);
        }
        private void OnDeviceLost()
        {
            FreeTexture();
        }

        /// <summary>
        /// Frame and frame texture (video frame) release call back
        /// </summary>
        private void FreeTexture()
        {
            lastVideoFrame=null;
            if(textureManager!=null)
            {
                textureManager.Dispose();
                textureManager=null;
            }
        }
        /// <summary>
        /// if it isn't setup,  prepare for the incoming video frames<para></para>
        /// Create internal texture for this video-frame based on codec info.<para></para>
        /// the composition format is important, textures number and sizes are determined here <para></para>
        /// </summary>
        private void InitializeTexture()
        {
            if(textureManager==null)
            {//we didnt setup video textures yet.
                var videoDescYUV=decoder.Description as VideoDescriptionYUV;
                // A description that is not YUV leaves textureManager null.
                if(videoDescYUV!=null)//got YUV decoder
                {
                    if(videoDescYUV.Alpha)
                    {
                        // Plane order Y, U, V, A must match the texture indices read back in
                        // Convert2YUVFrame.
                        this.textureManager=new BufferedTexturesManager
                            (
                                device
                                ,DefaultVideoBufferLevel
                                ,SurfaceFormat.Luminance
                                ,videoDescYUV.PremultAlpha
                                ,new[]
                                {
                                    videoDescYUV.FrameBufferSize
                                    ,videoDescYUV.UBufferSize
                                    ,videoDescYUV.VBufferSize
                                    ,videoDescYUV.ABufferSize
                                }
                            );
                    }
                    else
                    {
                        this.textureManager=new BufferedTexturesManager
                            (
                                device
                                ,DefaultVideoBufferLevel
                                ,SurfaceFormat.Luminance
                                ,videoDescYUV.PremultAlpha
                                ,new[]
                                {
                                    videoDescYUV.FrameBufferSize
                                    ,videoDescYUV.UBufferSize
                                    ,videoDescYUV.VBufferSize
                                }
                            );
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Video-frame data management happens here..<para></para>
        /// you can add support to any <see cref="VideoFrame"/> format, in the future independent of format related shader modification.
        /// </summary>
        /// <param name="rawFrame"></param>
        /// <returns></returns>
        private VideoFrame Convert2VideoFrame(VideoFrameRaw rawFrame)
        {
            VideoFrame retval=null;
            if(rawFrame is VideoFrameYUVRaw)
                retval=Convert2YUVFrame(rawFrame as VideoFrameYUVRaw);
            else
                throw new NotImplementedException();

            return retval;
        }

        /// <summary>
        /// this is the implementation which copy actual frame data
        /// to texture-buffers and pass the result as <see cref="VideoFrame"/> object
        /// </summary>
        /// <param name="rawYuvFrame"></param>
        /// <returns></returns>
        private VideoFrameYUV Convert2YUVFrame(VideoFrameYUVRaw rawYuvFrame)
        {
            VideoFrameYUV retval=new VideoFrameYUV();
            retval.FrameNumber=rawYuvFrame.FrameNumber;

            textureManager.SetTextureData
                (
                    new[]
                    {
                         rawYuvFrame.FrameBuffer
                        ,rawYuvFrame.UBuffer
                        ,rawYuvFrame.VBuffer
                        ,rawYuvFrame.ABuffer
                    }
                );
            Texture2D[] texs=textureManager.GetTextures();
            retval.FrameTexture=texs[0];
            retval.UTexture=texs[1];
            retval.VTexture=texs[2];
            // A fourth texture exists only when the description has alpha.
            if(texs.Length==4)
                retval.ATexture=texs[3];

            var yuvDesc=decoder.Description as VideoDescriptionYUV;
            retval.UVCoordinateScale=yuvDesc.UVTexCoordScale;

            return retval;
        }
    }
}
