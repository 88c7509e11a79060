/*
 * Decodes fixed-length mattress frames that start with 0xAA 0x55 and end with one XOR checksum
 * byte. The frame length comes from the shared static DataCount: 2 header bytes, two bytes per
 * value and 1 checksum byte. Once the header matches, the frame is copied out, checked, and its
 * fields are read at fixed offsets.
 */
using SelreLix.MindBody.Core.Codec;
using BRARENEX.Device.Mattress.Data;
using System.Linq;
using SelreLix.Core.Buffer;
using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Codec
{
    public class DataDecoder : DataDecoderBase
    {
        public static int DataCount { get; set; }

        public DataDecoder()
        {
            BYTE_HEADER = new byte[] { 0xAA, 0x55 };
            if (MinDecodableLength == 0)
            {
                // The length is set only if it is still zero. With DataCount 15 it is 2 + 30 + 1 =
                // 33.
                MinDecodableLength = BYTE_HEADER.Length + 2 * DataCount + 1;
            }
        }

        public DataDecoder(int dataCount)
            : this()
        {
            // DataCount is static, so this value is also used by decoders made later with the
            // default constructor.
            DataCount = dataCount;
            MinDecodableLength = BYTE_HEADER.Length + 2 * DataCount + 1;
        }

        protected override IDecodeData Decode(DataBuffer buffer)
        {
            if (CheckHeader(buffer, BYTE_HEADER))
            {
                var buffs = new byte[MinDecodableLength];
                buffer.Get(buffs, 0, buffs.Length);
                // Fields are read up to offset 31, so a frame shorter than 32 bytes is rejected.
                // That happens whenever DataCount is below 15.
                if (buffs.Length < 32)
                {
                    return null;
                }
                // The checksum XORs every byte before the last one, header included.
                byte check = 0x00;
                for (int i = 0; i < buffs.Length - 1; i++)
                {
                    check ^= buffs[i];
                }
                if (check == buffs.Last())
                {
                    //解析有效数据...
                    return new DecodeADData()
                    {
                        Breathing = ((0xff - buffs[20]) * 100 + buffs[21]) / 89,
                        HeartRate = ((0xff - buffs[22]) * 100 + buffs[23]) / 67,
                        BodyMovement = (buffs[28] << 8) + buffs[29],
                        Shake = (buffs[30] << 8) + buffs[31],
                        XHB = buffs[11] / 100f,
                        HXZT = buffs[27],
                    };
                }
            }
            return null;
        }
    }
}
