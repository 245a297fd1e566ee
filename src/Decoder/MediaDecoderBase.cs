/*
 * Declares the contracts for audio and video decoders, plus the enum naming where a video stream
 * comes from. Each decoder decodes either a MediaPackage or a raw byte array and reports how many
 * bytes it still holds undecoded. The video contract adds setters for the input format, counters
 * per frame type, an error count and the last frame's info. Boolean results are marshalled as one
 * byte.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace GarriTor.Decoder
{
    public enum StreamSources
    {
        NETWORK_RTP = 0,
        NETWORK_OTHER = 1,
        FILE_MP4 = 2,
        FILE_AVI = 3,
        FILE_FLV = 4,
        FILE_OTHER = 5,
    }

    public interface AudioDecoderBase : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Init();
        MediaPackage Decode(MediaPackage mediaPack);
        byte[] Decode(byte[] buffer);
        int Channels { get; set; }
        int SampleRate { get; set; }
        int BitsPerSample { get; set; }
        uint GetUnDecodedBytes();
    }

    public interface VideoDecoderBase : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Init(string initString);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Init();
        [return: MarshalAs(UnmanagedType.U1)]
        bool InfoInit(string initString);
        MediaPackage Decode(MediaPackage mediaPack);
        byte[] Decode(byte[] buffer);
        void SetInputResolution(uint width, uint height);
        void SetInputFrameRate(double framerate);
        double InputFramerate { get; set; }
        int InputWidth { get; set; }
        int InputHeight { get; set; }
        /// <summary>
        /// This property is write-only, so callers can set the source but cannot read it back.
        /// </summary>
        StreamSources VideoSource { set; }
        uint GetDecodedIFrames();
        uint GetDecodedPFrames();
        uint GetDecodedBFrames();
        uint GetDecodeErrors();
        DecodedFrameInfo GetLastFrameInfo();
        uint GetUnDecodedBytes();
        FrameTypes PredictFrameType(byte[] Buffer);
    }
}
