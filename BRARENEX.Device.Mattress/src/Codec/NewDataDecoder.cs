/*
 * Decodes variable-length mattress frames: 0xAA 0xBB, a two-byte total length, a type byte at
 * offset 4, one more header byte, the body, then a checksum byte. The checksum is the XOR of the
 * six header bytes and the body. After the length, checksum and size checks pass, the type byte
 * selects how the body is parsed, and the result is wrapped in NewMattressData. AD bodies carry an
 * inner 0xAA 0x55 frame with its own checksum and the same field layout as DataDecoder. Any failed
 * check returns null.
 */
using BRARENEX.Device.Mattress.Data;
using BRARENEX.Device.Mattress.Enums;
using SelreLix.Core.Buffer;
using SelreLix.Core.Codec;
using SelreLix.MindBody.Core.Codec;
using System;
using System.Linq;

namespace BRARENEX.Device.Mattress.Codec
{
    /// <summary>
    /// 床垫编解码器
    /// </summary>
    public class NewDataDecoder : DataDecoderBase
    {
        /// <summary>
        /// 数据包表示符
        /// </summary>
        public static readonly byte[] DATA_BYTE_HEADER = new byte[] { 0xAA, 0x55 };

        public NewDataDecoder()
        {
            BYTE_HEADER = new byte[] { 0xAA, 0xBB };
            // The smallest frame is six header bytes plus the checksum, with an empty body.
            MinDecodableLength = 7;
        }

        protected override IDecodeData Decode(DataBuffer buffer)
        {
            if (CheckHeader(buffer, BYTE_HEADER))
            {
                // The length counts the whole frame, so a Version frame with a 2-byte body has
                // length 9.
                var length = buffer.GetInt16(BYTE_HEADER.Length);
                if (buffer.Remaining < length)
                {
                    return null;
                }
                var header = new byte[6];
                buffer.Get(header, 0, header.Length);
                // A length under 7 cannot hold the header and checksum, and it would make the body
                // size negative.
                if (length < header.Length + 1)
                {
                    return null;
                }
                // The body size is the length minus six header bytes and one checksum byte, e.g. 9
                // - 6 - 1 = 2.
                var data = new byte[length - header.Length - 1];
                buffer.Get(data, 0, data.Length);
                #region 数据校验
                // 校验和
                byte check = 0x00;
                for (int i = 0; i < header.Length; i++)
                {
                    check ^= header[i];
                }
                for (int i = 0; i < data.Length; i++)
                {
                    check ^= data[i];
                }
                // The byte right after the body is the expected checksum.
                if (check != buffer.Get())
                {
                    // 校验失败
                    return null;
                }
                #endregion

                // Enum.ToObject accepts any byte. An unknown type matches no case below, so the
                // result is returned with Data still null.
                var mattressData = new NewMattressData() { DataType = (DataType)Enum.ToObject(typeof(DataType), header[4]) };

                // Update replies may be up to 30 << 10 = 30720 bytes long; every other type is
                // limited to 1 << 10 = 1024.
                if (mattressData.DataType == DataType.Update)
                {
                    // 数据大小校验
                    if (length > 30 << 10)
                    {
                        return null;
                    }
                }
                else
                {
                    // 数据大小校验
                    if (length > 1 << 10)
                    {
                        return null;
                    }
                }
                switch (mattressData.DataType)
                {
                    #region 版本
                    case DataType.Version:
                        // NUL padding is stripped from the UTF-8 text.
                        mattressData.Data = new DecodeVersionData() { Version = System.Text.Encoding.UTF8.GetString(data).Replace("\0", "") };
                        break;
                    #endregion

                    #region ID
                    case DataType.DeviceID:
                        // The UID must be exactly 12 bytes.
                        if (data.Length != 12)
                        {
                            return null;
                        }
                        mattressData.Data = new DecodeDeviceIDData() { UID = data };
                        break;
                    #endregion

                    #region 升级
                    case DataType.Update:
                        if (data.Length != 1)
                        {
                            return null;
                        }
                        // A reply byte of 0 means success; any other value means failure.
                        mattressData.Data = new DecodeUpdateData() { IsSucceed = data[0] == 0 ? true : false };
                        break;
                    #endregion

                    #region 床垫数据
                    case DataType.AD:
                        // The inner frame is read up to index 31, so at least 32 bytes are needed.
                        if (data.Length < 32)
                        {
                            return null;
                        }
                        for (int i = 0; i < DATA_BYTE_HEADER.Length; i++)
                        {
                            if (data[i] != DATA_BYTE_HEADER[i])
                            {
                                return null;
                            }
                        }
                        //校验和
                        check = 0x00;
                        // The inner checksum is the XOR of every body byte but the last, including
                        // the 0xAA 0x55 lead.
                        for (int i = 0; i < data.Length - 1; i++)
                        {
                            check ^= data[i];
                        }
                        if (check != data.Last())
                        {
                            return null;
                        }
                        // Uses the same scaling as DataDecoder, with integer division. For
                        // example, data[20] = 0xFE and data[21] = 0 give Breathing (1 * 100 + 0) /
                        // 89 = 1.
                        mattressData.Data = new DecodeADData()
                        {
                            Breathing = ((0xff - data[20]) * 100 + data[21]) / 89,
                            HeartRate = ((0xff - data[22]) * 100 + data[23]) / 67,
                            BodyMovement = (data[28] << 8) + data[29],
                            Shake = (data[30] << 8) + data[31],
                            XHB = data[11] / 100f,
                            HXZT = data[27],
                        };
                        break;
                    #endregion

                    #region 震动
                    case DataType.Shake:
                        {
                            if (data.Length != 1)
                            {
                                return null;
                            }
                            // Any nonzero byte maps to true.
                            mattressData.Data = new DecodeShakeData()
                            {
                                IsValid = Convert.ToBoolean(data[0])
                            };
                        }
                        break;
                        #endregion
                }
                // This is also reached when no case matched, so callers must allow a null Data.
                return mattressData;
            }
            return null;
        }
    }
}
