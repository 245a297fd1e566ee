/*
 * Holds the outcome of decoding one frame, its frame type, an error flag and a decode time, as
 * plain get/set properties over private fields.
 */
using System.Text;

namespace GarriTor.Decoder
{
    public class DecodedFrameInfo
    {
        private FrameTypes frameType_;
        private bool isError_;
        private uint decodeTime_;

        /// <summary>
        /// IsError starts false, while FrameType and DecodeTime keep their defaults, NO_FRAME and
        /// 0.
        /// </summary>
        public DecodedFrameInfo()
        {
            isError_ = false;
        }

        public FrameTypes FrameType { get { return frameType_; } set { frameType_ = value; } }
        public bool IsError { get { return isError_; } set { isError_ = value; } }
        public uint DecodeTime { get { return decodeTime_; } set { decodeTime_ = value; } }
    }
}
