/*
 * Exercises the DataBuffer calls the mattress codecs rely on. Relative Get calls move Position,
 * absolute Get(index) calls leave it alone, and Order sets the byte order of 16-bit values. The
 * first test writes a frame behind a stray byte, finds the header, drops the stray byte and reads
 * the frame back field by field. The second checks that each read needing more than the data left
 * throws BufferUnderflowException without moving Position.
 */
using System.Text;
using SelreLix.Core.Buffer;
using Xunit;

namespace SleepInterventionSystem.Tests.Core
{
    public class DataBufferTests
    {
        [Fact]
        public void WritesAndReadsFramesTheWayTheCodecsDo()
        {
            var buffer = new DataBuffer { Order = ByteOrder.BigEndian };
            buffer.Put(new byte[] { 0x01, 0xAA, 0xBB })
                  .PutInt16(0x0107)
                  .PutString("V1.2", Encoding.ASCII)
                  .Put(0x00)
                  .Put(0x5A);

            Assert.Equal(1, buffer.IndexOf(0xAA));
            buffer.Skip(1);                       // drops the byte before the header
            // Skip discards the consumed byte and shifts the rest down, so the header now sits at
            // index 0 while Position stays 0.
            Assert.Equal(0, buffer.Position);
            Assert.Equal(0xAA, buffer.Get(0));
            Assert.Equal(0x0107, buffer.GetInt16(2));   // absolute read leaves Position alone
            Assert.Equal(0, buffer.Position);

            var header = new byte[2];
            buffer.Get(header, 0, 2);
            Assert.Equal(new byte[] { 0xAA, 0xBB }, header);
            Assert.Equal(0x0107, buffer.GetInt16());
            // GetString stops at the 0x00 written after "V1.2" and consumes it, which is why the
            // next Get returns 0x5A.
            Assert.Equal("V1.2", buffer.GetString(Encoding.ASCII));
            Assert.Equal(0x5A, buffer.Get());
            Assert.False(buffer.HasRemaining);

            buffer.Order = ByteOrder.LittleEndian;
            // In little-endian order 0x0107 is written as 07 01. The byte at Position is therefore
            // 0x07, and reading with the same order gives 0x0107 back.
            buffer.PutInt16(0x0107);
            Assert.Equal(0x07, buffer.Get(buffer.Position));
            Assert.Equal(0x0107, buffer.GetInt16());
        }

        [Fact]
        public void ShortBufferThrowsUnderflowAndKeepsPosition()
        {
            var buffer = new DataBuffer();
            buffer.Put(new byte[] { 0xAA, 0x55, 0x01 });
            buffer.Get();
            buffer.Get();

            // Two of the three bytes are already read. A 16-bit read, a 2-byte copy and a 4-byte
            // string each need more than the one byte left.
            Assert.Throws<BufferUnderflowException>(() => buffer.GetInt16());
            Assert.Throws<BufferUnderflowException>(() => buffer.Get(new byte[2], 0, 2));
            Assert.Throws<BufferUnderflowException>(() => buffer.GetString(4));
            Assert.Equal(2, buffer.Position);
            Assert.Equal(1, buffer.Get());
            Assert.Throws<BufferUnderflowException>(() => buffer.Get());
        }
    }
}
