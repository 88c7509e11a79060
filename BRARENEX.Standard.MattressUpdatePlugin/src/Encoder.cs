/*
 * Builds the byte frames sent to the device. Each of the four public methods writes header AA BB,
 * a big-endian two-byte total frame length, a command byte and a zero reserved byte, then its
 * payload, and ends with GetXor over every earlier byte. The length counts the whole frame, header
 * and checksum included. GetUpdateDataPack also appends GetCrc of the package to its payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARENEX.Standard.MattressUpdatePlugin {
    public static class Encoder {
        public static byte[] GetVersionDataPack() {
            // 9 = 2 header + 2 length + command + reserved + area + data + checksum; the list
            // capacity matches so it never grows. Full frame: AA BB 00 09 10 00 00 00 08.
            ushort dataLength = 9;
            var dataPack = new List<byte>(dataLength);
            dataPack.Add(0xAA);                                //固定标头
            dataPack.Add(0xBB);
            var lengthBytes = UshortToBytes(dataLength);
            dataPack.AddRange(lengthBytes);                    //数据包长度
            dataPack.Add(0x10);                                //命令字
            dataPack.Add(0);                                   //保留字
            dataPack.Add(0);                                   //存储区域
            dataPack.Add(0);                                   //数据
            var xor = GetXor(dataPack);
            dataPack.Add(xor);                                 //校验
            return dataPack.ToArray();
        }

        public static byte[] GetDeviceIdDataPack() {
            // 7 = 2 header + 2 length + command + reserved + checksum; here the XOR is 0x0F.
            ushort dataLength = 7;
            var dataPack = new List<byte>(dataLength);
            dataPack.Add(0xAA);                                //固定标头
            dataPack.Add(0xBB);
            var lengthBytes = UshortToBytes(dataLength);
            dataPack.AddRange(lengthBytes);                    //数据包长度
            dataPack.Add(0x19);                                //命令字
            dataPack.Add(0);                                   //保留字
            var xor = GetXor(dataPack);
            dataPack.Add(xor);                                 //校验
            return dataPack.ToArray();
        }


        public static byte[] GetMotorDataPack(byte isOpen) {
            ushort dataLength = 8;
            var dataPack = new List<byte>(dataLength);
            dataPack.Add(0xAA);                                //固定标头
            dataPack.Add(0xBB);
            var lengthBytes = UshortToBytes(dataLength);
            dataPack.AddRange(lengthBytes);                    //数据包长度
            dataPack.Add(0x0C);                                //命令字
            dataPack.Add(0);                                   //保留字
            // With isOpen 0 the frame is AA BB 00 08 0C 00 00 15; with 1 the last byte becomes 14.
            dataPack.Add(isOpen);                              //动作标志 0关 非0开
            var xor = GetXor(dataPack);
            dataPack.Add(xor);                                 //校验
            return dataPack.ToArray();
        }

        public static byte[] GetUpdateDataPack(byte[] updatePack) {
            // A null package throws here in GetCrc; an empty one yields CRC bytes 63 63, the seed
            // unchanged.
            var crcBytes = GetCrc(updatePack);
            byte[] content = updatePack.Concat(crcBytes).ToArray();
            // 6 covers header, length, command and reserved bytes, 1 the XOR; a 100-byte package
            // gives 102 bytes of content and length 109, so the largest accepted package is 65526
            // bytes.
            var length = 6 + content.Length + 1;
            if (length > 65535) {//升级支持最大长度65535
                return null;
            }
            ushort dataLength = (ushort)length;
            var dataPack = new List<byte>(dataLength);
            dataPack.Add(0xAA);                                //固定标头
            dataPack.Add(0xBB);
            var lengthBytes = UshortToBytes(dataLength);
            dataPack.AddRange(lengthBytes);                    //数据包长度
            dataPack.Add(0x0A);                                //命令字
            dataPack.Add(0);                                   //保留字
            dataPack.AddRange(content);                        //根据升级文件头要求,包含升级数据+CRC校验
            var xor = GetXor(dataPack);
            dataPack.Add(xor);                                 //校验
            return dataPack.ToArray();
        }

        /// <summary>
        /// Big-endian on any host: 9 becomes 00 09, 300 becomes 01 2C.
        /// </summary>
        private static byte[] UshortToBytes(ushort value) {
            byte[] bytes = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian) {
                Array.Reverse(bytes);
            }

            return bytes;
        }

        /// <summary>        
        /// CRC16校验        
        /// </summary>        
        /// <param name="pbtData"></param>        
        private static byte[] GetCrc(byte[] pbtData) {
            byte[] pCrc = new byte[2];
            byte ochar;
            // Seed for a byte-wise 16-bit CRC; each step keeps the value within 16 bits.
            UInt32 wCrc = 0x6363;
            for (int i = 0; i < pbtData.Length; i++) {
                ochar = pbtData[i];
                ochar ^= (byte)(wCrc & 0xFF);
                // The byte cast drops bits shifted past bit 7 before they feed the next CRC value.
                ochar = (byte)(ochar ^ (ochar << 4));
                wCrc = (UInt32)((((wCrc >> 8) ^ (UInt32)(ochar << 8)) ^ (UInt32)(ochar << 3)) ^ (UInt32)(ochar >> 4));
            }

            // Stored low byte first, opposite to the big-endian length field.
            pCrc[0] = (byte)(wCrc & 0xFF); //低位字节        
            pCrc[1] = (byte)((wCrc >> 8) & 0xFF);  //高位字节        
            return pCrc;
        }

        /// <summary>               
        /// 异或校验         
        /// </summary>       
        private static byte GetXor(List<byte> bytes) {
            // Seeding with the first byte needs a non-empty list; each caller passes at least the
            // header, so the checksum covers header and length bytes too.
            var xor = bytes[0];
            for (int i = 1; i < bytes.Count; i++) {
                xor ^= bytes[i];
            }
            return xor;
        }
    }
}
