/*
 * Defines the shared media enumerations: speech codecs grouped by standards body, track status and
 * category, frame types, speech stream form, and track codec types. Every value is explicit and
 * starts at zero, and zero is the unknown or empty case where one exists.
 */
namespace GarriTor
{
    public enum SpeechCodecs
    {
        //ITU
        G711A = 0,
        G711U = 1,
        G722 = 2,
        G723_1 = 3,
        G726 = 4,
        G728 = 5,
        G729A = 6,
        G729I = 7,
        G729_1 = 8,

        //3GPP
        AMRNB = 9,
        AMRWB = 10,
        AMRWBE = 11,

        //Xiph org
        SPEEX_NB = 12,
        SPEEX_WB = 13,

        //ETSI
        GSM_FULLRATE = 14
    }

    public enum TrackStatus
    {
        TRACK_UNKNOWN = 0,
        TRACK_OK = 1,
        TRACK_STREAM_END = 2,
        TRACK_INSUFFICIENT_DATA = 3,
    }

    /// <summary>
    /// NO_FRAME is the default value, so a FrameTypes field that is never assigned reads as
    /// NO_FRAME.
    /// </summary>
    public enum FrameTypes
    {
        NO_FRAME = 0,
        I_FRAME = 1,
        P_FRAME = 2,
        B_FRAME = 3,
        S_FRAME = 4,
    }

    public enum SpeechStreamType
    {
        STORAGE_FORMAT = 0,
        RAW = 1,
    }

    public enum TrackCategories
    {
        CATEGORY_UNKNOWN = 0,
        AUDIO = 1,
        VIDEO = 2,
        DVD = 3,
        TEXT = 4,
        HINT = 5,
    }

    /// <summary>
    /// Values 1 to 10 are video formats and 11 to 18 are audio formats; 19 to 23 add more of both.
    /// </summary>
    public enum TrackTypes
    {
        TRACK_UNKNOWN = 0,

        H261 = 1,
        H263 = 2,
        MPEG1V = 3,
        MPEG2V = 4,
        MPEG4V = 5,
        H264 = 6,
        MJPEG = 7,
        VC1 = 8,
        WMV = 9,
        YUV = 10,

        PCM = 11,
        LPCM = 12,
        AC3 = 13,
        AAC = 14,
        MP3 = 15,
        AMR = 16,
        /// <summary>
        /// Here AMRWB and AMRWBE are 17 and 18, whereas SpeechCodecs gives them 10 and 11, so these
        /// two enums cannot be cast into each other by value.
        /// </summary>
        AMRWB = 17,
        AMRWBE = 18,
        VP6 = 19,
        VP6A = 20,
        ScreenVideo = 21,
        ScreenVideo2 = 22,
        Speex = 23,
    }
}
