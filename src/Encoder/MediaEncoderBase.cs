/*
 * Declares the contracts for audio and video encoders. The audio encoder is described by its input
 * frequency, channels and bits per sample, and it returns a MediaPackage or bytes. The video
 * encoder takes a raw buffer and returns bytes or an RTP frame, and it has RTP packet settings and
 * read-only counters.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace GarriTor.Encoder
{
    public interface AudioEncoderBase : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Init();
        MediaPackage Encode(byte[] buffer, [MarshalAs(UnmanagedType.U1)]bool EndTimeIsDuration);
        byte[] Encode(byte[] buffer);
        int InputSampleFrequency { get; set; }
        int InputChannels { get; set; }
        int InputBitsPerSample { get; set; }
        int OutputBitrate { get; set; }
        uint GetUnEncodedBytes();
    }

    public interface VideoEncoderBase : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Init();

        /// <summary>
        /// The pointer overload takes the length explicitly because an IntPtr carries none.
        /// </summary>
        byte[] EncodeToArray(IntPtr buffer, uint length);
        byte[] EncodeToArray(byte[] buffer);
        Network.IRTPFrame EncodeToFrame(byte[] buffer);

        void SetInputResolution(uint width, uint height);

        double Framerate { get; set; }

        uint Bitrate { get; set; }

        uint IFrameFrequency { get; set; }

        uint MaxPacketSize { get; set; }

        uint PayloadType { get; set; }

        uint SSRC { get; set; }

        uint EncodeErrors { get; }

        uint SkippedFrames { get; }

        uint TotalFramesEncoded { get; }

        FrameTypes LastEncodedFrameType{ get; }


    }
}
