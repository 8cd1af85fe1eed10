/*
 * Enumerations for current-versus-total, sending-versus-receiving and media-type choices, each
 * numbered from 1 with an explicit Invalid member.
 */
namespace RTOP_Analyzer
{
    public enum CurrentTotalEnum
    {
        Current = 1,
        Total = 2,
        Invalid = 3
    }

    public enum DirectionEnum
    {
        Sending = 1,
        Receiving = 2,
        Invalid = 3
    }

    public enum MediaTypeEnum
    {
        Audio = 1,
        Video = 2,
        Media = 3,
        Invalid = 4
    }
}
