/*
 * Holds a list of integer values and the raw bytes they came from. The constructor creates an
 * empty list, while RawData stays null until it is set.
 */
using SelreLix.Core.Codec;
using System.Collections.Generic;

namespace BRARENEX.Device.Mattress.Data
{
    /// <summary>
    /// 解码后数据
    /// </summary>
    public class DecodeData : IDecodeData
    {

        /// <summary>
        /// 压力值集合
        /// </summary>
        public List<int> DataCollection { get; set; }

        /// <summary>
        /// 原始数据
        /// </summary>
        public byte[] RawData { get; set; }

        public DecodeData()
        {
            this.DataCollection = new List<int>();
        }

    }
}
