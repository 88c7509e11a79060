using System.Text;
using SelreLix.Core.Buffer;
using SelreLix.Core.Codec;

namespace SelreLix.MindBody.Core.Codec
{
    /// <summary>
    /// Base of the device decoders. Decode(byte[]) appends the bytes to Buffer and, while at least
    /// MinDecodableLength bytes wait, lets the decoder read one frame from Buffer. A frame read
    /// whole is dropped from Buffer whether it decoded or not; a frame not yet whole (the decoder
    /// returns null without reading, or runs out of bytes) stays in Buffer for the next call.
    /// One call returns at most one item: call again with no bytes to get any further frame
    /// already buffered.
    /// </summary>
    public abstract class DataDecoderBase : IDataDecoder
    {
        protected DataDecoderBase()
        {
            Buffer = new DataBuffer() { Order = ByteOrder.BigEndian };
        }

        /// <summary>
        /// The bytes that start every frame.
        /// </summary>
        protected byte[] BYTE_HEADER { get; set; }

        public int MinDecodableLength { get; set; }

        public DataBuffer Buffer { get; protected set; }

        public bool Decodable()
        {
            return Decodable(Buffer.Remaining);
        }

        public bool Decodable(int remaining)
        {
            return remaining > 0 && remaining >= MinDecodableLength;
        }

        public IDecodeData Decode(byte[] buffer)
        {
            if (buffer != null && buffer.Length > 0)
            {
                Buffer.Put(buffer);
            }
            while (Decodable())
            {
                var remaining = Buffer.Remaining;
                var position = Buffer.Position;
                IDecodeData data;
                try
                {
                    data = Decode(Buffer);
                }
                catch (BufferUnderflowException)
                {
                    // The frame is not whole yet.
                    Buffer.Position = position;
                    data = null;
                }
                // Drops what the decoder has read.
                Buffer.Flip();
                if (data != null)
                {
                    return data;
                }
                if (Buffer.Remaining == remaining)
                {
                    // Nothing read and nothing discarded: wait for more bytes.
                    break;
                }
            }
            return null;
        }

        public IDecodeData Decode(string buffer)
        {
            return Decode(buffer, Encoding.UTF8);
        }

        public IDecodeData Decode(string buffer, Encoding encoding)
        {
            return Decode(string.IsNullOrEmpty(buffer) ? null : encoding.GetBytes(buffer));
        }

        /// <summary>
        /// Reads one frame from buffer, which CheckHeader has set to start at index 0.
        /// Returns null for a frame that is not whole yet or is invalid.
        /// </summary>
        protected abstract IDecodeData Decode(DataBuffer buffer);

        /// <summary>
        /// Drops any bytes before the first occurrence of header, so that the header sits at
        /// index 0 and Position, and returns true. Without a whole header it keeps only a trailing
        /// part that may start one, and returns false.
        /// </summary>
        protected bool CheckHeader(DataBuffer buffer, byte[] header)
        {
            if (header == null || header.Length == 0)
            {
                return true;
            }
            while (buffer.HasRemaining)
            {
                var index = buffer.IndexOf(header[0]);
                if (index < 0)
                {
                    buffer.Skip(buffer.Remaining);
                    return false;
                }
                buffer.Skip(index - buffer.Position);
                if (buffer.Remaining < header.Length)
                {
                    // Keeps the tail only while it is the start of a header.
                    var prefix = true;
                    for (var i = 1; i < buffer.Remaining; i++)
                    {
                        if (buffer.Get(i) != header[i])
                        {
                            prefix = false;
                            break;
                        }
                    }
                    if (prefix)
                    {
                        return false;
                    }
                    buffer.Skip(1);
                    continue;
                }
                var matched = true;
                for (var i = 1; i < header.Length; i++)
                {
                    if (buffer.Get(i) != header[i])
                    {
                        matched = false;
                        break;
                    }
                }
                if (matched)
                {
                    return true;
                }
                buffer.Skip(1);
            }
            return false;
        }
    }
}
