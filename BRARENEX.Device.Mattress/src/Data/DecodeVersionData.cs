/*
 * Version reply text, decoded as UTF-8 with NUL characters removed.
 */
using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Data
{
    /// <summary>
    /// 床垫版本反馈
    /// </summary>
    public class DecodeVersionData : IDecodeData
    {
        public string Version { get; set; }
    }
}
