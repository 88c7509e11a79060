/*
 * Upgrade reply; IsSucceed is true only when the reply byte is zero.
 */
using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Data
{
    /// <summary>
    /// 升级反馈数据
    /// </summary>
    public class DecodeUpdateData : IDecodeData
    {
        public bool IsSucceed { get; set; }
    }
}
