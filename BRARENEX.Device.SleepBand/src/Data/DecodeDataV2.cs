/*
 * Holds the values DataDecoderV2 unpacks from one frame. Unlike DecodeData, it has no step count
 * or raw bytes and adds a one-byte level.
 */
using System.Collections.Generic;
using SelreLix.Core.Codec;

namespace BRARENEX.Device.SleepBand.Data
{
    public class DecodeDataV2 : IDecodeData
    {
        public DecodeDataV2()
        {
            BodyMovementCollection = new List<int>();
        }

        public List<int> BodyMovementCollection { get; set; }

        public byte BodyMovementLevel { get; set; }

        /// <summary>
        /// Derived from HeartBeatInterphas by DataDecoderV2, not read directly from the frame.
        /// </summary>
        public int HeartRate { get; set; }

        public int HeartBeatInterphas { get; set; }

        public byte BloodOxygen { get; set; }

        public byte Power { get; set; }
    }
}
