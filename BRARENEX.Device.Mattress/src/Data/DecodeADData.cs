using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Data
{
    /// <summary>
    /// 床垫解码数据
    /// </summary>
    public class DecodeADData : IDecodeData
    {
        /// <summary>
        /// 呼吸
        /// </summary>
        public int Breathing { get; set; }

        /// <summary>
        /// 心率
        /// </summary>
        public int HeartRate { get; set; }

        /// <summary>
        /// 体动
        /// </summary>
        public int BodyMovement { get; set; }

        /// <summary>
        /// 震动
        /// </summary>
        public int Shake { get; set; }

        /// <summary>
        /// 心率血氧
        /// </summary>
        public float XHB { get; set; }

        /// <summary>
        /// Raw byte 27 of the AD payload, stored unscaled; unlike the other readings it gets no
        /// arithmetic on decode.
        /// </summary>
        public int HXZT { get; set; }
    }
}
