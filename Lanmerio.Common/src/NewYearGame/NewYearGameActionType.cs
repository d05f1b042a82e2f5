using System.Runtime.Serialization;

namespace Lanmerio.Common.NewYearGame
{
    /// <summary>
    /// The actions the app and the web game exchange; Unknown is what an unrecognised action reads
    /// as.
    /// </summary>
    public enum NewYearGameActionType
    {
        Unknown,

        [EnumMember(Value = "ready")]
        Ready,

        [EnumMember(Value = "pause")]
        Pause,

        [EnumMember(Value = "close")]
        Close,

        [EnumMember(Value = "userData")]
        UserData,

        [EnumMember(Value = "writeClipboard")]
        WriteClipboard
    }
}
