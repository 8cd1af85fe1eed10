/*
 * Shared enumerations for call, media, device, SDP and VSR data. They give named integer values to
 * modes, states and categories. VSRTab reads VSRType to split VSR entries into its incoming and
 * outgoing lists.
 */
namespace DataStructuresNS
{
    // ***  **   **  *****  **  **   **  *****
    // *  * *  * *  *    * *  * *  * *  *
    // *  * *  * *  *    * *  * *  * *  ****
    // *  * *  * *  *    * *  * *  * *  *
    // ***  **   **  *    **  **   **  *****

    internal enum SupportedVideoTransmitMode
    {
        /// <summary>
        /// Zero marks an unset mode. Valid modes start at 1, so a range check against
        /// FIRST_VALID_MODE also rejects UNDEFINED_MODE.
        /// </summary>
        UNDEFINED_MODE = 0,

        FIRST_VALID_MODE = 1,

        /// <summary>
        /// FIRST_VALID_MODE and FIRST_H264_MODE share the value 1, so the H.264 block opens the
        /// valid range.
        /// </summary>
        FIRST_H264_MODE = 1,

        H264_1920_1080_30FPS = FIRST_H264_MODE,
        /// <summary>
        /// Each following member is one more than the previous one, so the H.264 modes run from 1
        /// to 9.
        /// </summary>
        H264_1280_720_30FPS,
        H264_960_540_30FPS,
        H264_848_480_30FPS,
        H264_640_360_30FPS,
        H264_640_360_15FPS,
        H264_480_270_15FPS,
        H264_424_240_15FPS,
        H264_320_180_15FPS,

        /// <summary>
        /// This alias equals 9 and adds no new mode. Code that tests whether a mode is H.264 can
        /// check it lies between FIRST_H264_MODE and LAST_H264_MODE.
        /// </summary>
        LAST_H264_MODE = H264_320_180_15FPS,

        /// <summary>
        /// An implicit value is one more than the previous member, LAST_H264_MODE at 9, so this is
        /// 10 and the RTV block follows straight on.
        /// </summary>
        FIRST_RTV_MODE,

        RTV_640_360_15FPS = FIRST_RTV_MODE,
        RTV_424_240_15FPS,
        RTV_320_180_15FPS,

        /// <summary>
        /// The RTV modes occupy 10 to 12, and LAST_VALID_MODE is also 12. Any mode added after
        /// RTV_320_180_15FPS would fall outside the valid range unless these aliases are moved.
        /// </summary>
        LAST_RTV_MODE = RTV_320_180_15FPS,

        LAST_VALID_MODE = LAST_RTV_MODE,
    }


    public enum DVMediaMode
    {
        DVMM_INVALID,
        DVMM_RECVONLY,
        DVMM_SENDONLY,
        DVMM_SENDRECV,
        DVMM_LOCALLOOPBACK,
        DVMM_REMOTELOOPBACK,
        DVMM_INACTIVE,
        DVMM_ANYMODE
    }


    public enum MediaType
    {
        INVALID=0, AUDIO, VIDEO, SECONDARY_VIDEO
    }


    public enum ExpandCollapse
    {
        EXPANDALL=0, COLLAPSEALL
    };


    internal enum optimizeStatus
    {
        OPTIMIZED = 0, UNOPTIMIZED
    }


    public enum IPType
    {
        LOCALIP = 0, REMOTEIP
    }


    internal enum registerStatus
    {
        REGISTERED = 0, UNREGISTERED
    }


    /// <summary>
    /// VSRTab compares entries against INCOMING and OUTGOING only. An entry left at INVALID appears
    /// in neither list and is counted in neither header.
    /// </summary>
    public enum VSRType
    {
        INVALID = 0, OUTGOING, INCOMING
    }

    public enum DeviceType
    {
        INVALID, AVAILABLE, PRIORITIZED, ACTIVE, AVAILABLE_VIDEO_INPUT_DEVICE, AVAILABLE_AUDIO_INPUT_DEVICE, AVAILABLE_AUDIO_OUTPUT_DEVICE, AVAILABLE_AUDIO_RINGING_DEVICE, PRIORITIZED_VIDEO_INPUT_DEVICE, PRIORITIZED_AUDIO_INPUT_DEVICE, PRIORITIZED_AUDIO_OUTPUT_DEVICE, PRIORITIZED_AUDIO_RINGING_DEVICE, AVAILABLE_HID_CONTROLS, ACTIVE_VIDEO_INPUT_DEVICE, ACTIVE_AUDIO_INPUT_DEVICE, ACTIVE_AUDIO_OUTPUT_DEVICE, ACTIVE_AUDIO_RINGING_DEVICE
    }


    public enum SDPType
    {
        SDPOffer, SDPAnswer, SDPInvalid
    }

    public enum DVMediaCallOfferAnswerState
    {
        DVMCOAS_Invalid, DVMCOAS_Idle, DVMCOAS_PreparingOffer, DVMCOAS_OfferReady, DVMCOAS_ProcessingAnswers, DVMCOAS_ProcessedFinalAnswer, DVMCOAS_PreparingProvisionalAnswer, DVMCOAS_ProvisionalAnswerReady, DVMCOAS_PreparingFinalAnswer, DVMCOAS_FinalAnswerReady, DVMCOAS_Established, DVMCOAS_EstablishedICEInProgress, DVMCOAS_EstablishedICEReinviteNeeded, DVMCOAS_Finished, DVMCOAS_Failed
    }


    public enum CallOrderEnum
    {
        NOORDER, LASTCALLFIRST, FIRSTCALLFIRST
    }


    public enum DVCallType
    {
        DVCT_Inbound, DVCT_Outbound, DVCT_Missed, DVCT_Invalid
    }
}
