/*
 * Holds the values DataDecoder unpacks from one frame. The constructor starts
 * BodyMovementCollection empty, and the decoder adds five entries.
 */
using System.Collections.Generic;
using SelreLix.Core.Codec;

namespace BRARENEX.Device.SleepBand.Data
{
    public class DecodeData : IDecodeData
    {
        public DecodeData()
        {
            BodyMovementCollection = new List<int>();
        }

        public List<int> BodyMovementCollection { get; set; }

        public int StepCount { get; set; }

        public int HeartRate { get; set; }

        public int HeartBeatInterphas { get; set; }

        public byte BloodOxygen { get; set; }

        /// <summary>
        /// Raw frame bytes 17 and 20, stored without interpretation.
        /// </summary>
        public byte Data17 { get; set; }

        public byte Data20 { get; set; }

        public byte Power { get; set; }
    }
}
