/*
 * Holds a growable byte array used as a FIFO queue. Every Put call appends at the current end of
 * the array and grows it by exactly the written size, while Get calls read from Position forward
 * and advance it. Multi-byte values are built and split by the nested Bits helpers in the byte
 * order chosen by Order; the single-byte CharE calls ignore Order. String readers stop at a zero
 * terminator, which for UTF-16 encodings is an aligned pair of zero bytes. Flip and Skip drop
 * consumed bytes by copying the unread tail into a new array, and Clear releases the array
 * entirely.
 */
using System;
using System.Text;

namespace SelreLix.Core.Buffer {

	public class DataBuffer {

		/// <summary>
		/// Backing array. It is null until the first write and after Clear, and its length is the
		/// buffer's Capacity, so there is no separate fill limit.
		/// </summary>
		protected byte[] _hb;
		/// <summary>
		/// Read cursor: the absolute index into _hb of the next byte to read. The setter does no
		/// range check, so callers must keep it between 0 and Capacity.
		/// </summary>
		private int _position;
		/// <summary>
		/// Defaults to BigEndian, the enum's zero value, because no constructor sets it.
		/// </summary>
		protected ByteOrder _order;

		public int Position {
			get => _position;
			set => _position = value;
		}

		public int Capacity {
			get => _hb == null ? 0 : _hb.Length;
			// Only growth is honoured: a value not greater than the current length is ignored, so
			// capacity never shrinks here. Growth copies the existing bytes into a new array of
			// exactly the requested size; for example, growing 5 bytes to 7 keeps bytes 0..4 and
			// leaves 5..6 zero for the caller to fill.
			set {
				if (value > Capacity) {
					var newArray = new byte[value];
					if (_hb != null) {
						System.Buffer.BlockCopy(_hb, 0, newArray, 0, Capacity);
					}
					_hb = newArray;
					// Re-enters this setter, which now sees value equal to the new length and does
					// nothing.
					Capacity = value;
				}
			}
		}

		public int Remaining => Capacity - Position;

		public bool HasRemaining => Position < Capacity;

		public ByteOrder Order {
			get => _order;
			set => _order = value;
		}

		public bool HasArray => _hb != null;

		public DataBuffer() {

		}

		/// <summary>返回缓冲区当前指针位置所在的字节</summary>
		public byte Get() {
			// Reads at Position and advances it by one. Throws BufferUnderflowException when
			// nothing is left, including when the array is null and Capacity is 0.
			return _hb[NextGetIndex()];
		}

		public byte Get(int index) {
			// Absolute read that leaves Position unchanged.
			return _hb[CheckIndex(index)];
		}

		/// <summary>
		/// Copies length bytes from Position into dst at offset, then advances Position. The dst
		/// range is checked first and the unread count second, so a short buffer throws
		/// BufferUnderflowException before anything is copied.
		/// </summary>
		public void Get(byte[] dst, int offset, int length) {
			CheckBounds(offset, length, dst.Length);
			if (length > Remaining) {
				throw new BufferUnderflowException();
			}
			Array.Copy(_hb, Position, dst, offset, length);
			Position += length;
		}

		protected byte GetInternal(int i) {
			return _hb[i];
		}

		public DataBuffer Put(byte b) {
			// Appends at the end of the array rather than at Position: the old length becomes the
			// write index, then the array grows by one.
			var position = Capacity;
			Capacity++;
			PutInternal(position, b);
			return this;
		}

		public DataBuffer Put(byte[] src) {
			// Grows once by src.Length and copies src into the new tail.
			var position = Capacity;
			Capacity += src.Length;
			PutInternal(src, 0, position, src.Length);
			return this;
		}

		protected void PutInternal(int i, byte b) {
			_hb[i] = b;
		}

		protected void PutInternal(byte[] src, int srcOffset, int dstOffset, int length) {
			System.Buffer.BlockCopy(src, srcOffset, _hb, dstOffset, length);
		}

		/// <summary>从这个DataBuffer获取short，从当前位置开始向前移动两个字节。
		/// </summary>
		/// <returns></returns>
		public short GetInt16() {
			// Reads two bytes at Position and advances by two, combining them per Order; for
			// example, bytes 12 34 give 0x1234 for BigEndian and 0x3412 for LittleEndian.
			return Bits.GetShort(this, NextGetIndex(2), Order == ByteOrder.BigEndian);
		}

		public short GetInt16(int index) {
			// CheckIndex(index, 2) requires both index and index+1 to lie inside the array;
			// Position does not move.
			return Bits.GetShort(this, CheckIndex(index, 2), Order == ByteOrder.BigEndian);
		}

		public DataBuffer PutInt16(short value) {
			var position = Capacity;
			// Grows by two and writes the value at the old end in Order's byte order.
			Capacity += 2;
			Bits.PutShort(this, position, value, Order == ByteOrder.BigEndian);
			return this;
		}

		/// <summary>
		/// 读取一个单字节字符
		/// </summary>
		/// <returns>The char.</returns>
		public char GetCharE() {
			// Single-byte char: the byte value becomes the char code (0..255) regardless of Order,
			// and Position advances by one.
			return Bits.GetCharLittleEndian(this, NextGetIndex());
		}

		public char GetCharE(int index) {
			return Bits.GetCharLittleEndian(this, CheckIndex(index));
		}

		/// <summary>
		/// Scans forward from Position for the single-byte char c and returns its absolute index,
		/// or -1; Position does not move.
		/// </summary>
		public int GetCharEIndex(char c) {
			var pos = Position;
			for (var i = pos; i < Capacity; i++) {
				if (GetCharE(i) == c) {
					return i;
				}
			}
			return -1;
		}

		public DataBuffer PutCharE(char value) {
			var position = Capacity;
			// Stores only the low 8 bits of value, so codes above 255 lose their high byte; for
			// example, U+0141 is stored as 0x41.
			Capacity += 1;
			Bits.PutCharLittleEndian(this, position, value);
			return this;
		}

		/// <summary>
		/// 读取一个unicode字符char
		/// </summary>
		/// <returns>The char.</returns>
		public char GetChar() {
			// Two-byte char in Order's byte order; Position advances by two.
			return Bits.GetChar(this, NextGetIndex(2), Order == ByteOrder.BigEndian);
		}

		public char GetChar(int index) {
			return Bits.GetChar(this, CheckIndex(index, 2), Order == ByteOrder.BigEndian);
		}

		/// <summary>
		/// Tests a two-byte char starting at every byte offset from Position, not only even ones,
		/// and returns the absolute index of the first match; Position does not move.
		/// </summary>
		public int GetCharIndex(char c) {
			var pos = Position;
			var limit = Capacity;
			for (var i = pos; i < limit; i++) {
				if (GetChar(i) == c) {
					return i;
				}
			}
			return -1;
		}

		public DataBuffer PutChar(char value) {
			var position = Capacity;
			// Grows by two and writes both bytes of value per Order.
			Capacity += 2;
			Bits.PutChar(this, position, value, Order == ByteOrder.BigEndian);
			return this;
		}

		/// <summary>
		/// <para>使用UTF-8解码从当前位置到末尾的全部字节，并将位置移到末尾。
		/// </para>
		/// </summary>
		public string GetAllString() {
			return GetAllString(Encoding.UTF8);
		}

		public string GetString() {
			return GetString(Encoding.UTF8);
		}

		/// <summary>
		/// Decodes every unread byte with no terminator search, so embedded zero bytes become part
		/// of the string. When an array is present it decodes straight from a segment of _hb
		/// without copying.
		/// </summary>
		public string GetAllString(Encoding encoding) {
			string s;
			if (HasArray) {
				var remaining = GetRemaining(Capacity - Position);
				s = encoding.GetString(remaining.Array, remaining.Offset, remaining.Count);
			}
			else {
				var bytes = new byte[Capacity - Position];
				if (bytes.Length > 0) {
					Get(bytes, 0, bytes.Length);
				}
				s = encoding.GetString(bytes);
			}
			// Moves to the end so the whole tail counts as consumed; Flip or Skip is still needed
			// to release those bytes.
			Position = Capacity;
			return s;
		}

		/// <summary>
		/// Reads a zero-terminated string from Position. For example, with UTF-8 and bytes 41 42 00
		/// 43 at Position 0, found is 2, the result is "AB", and Position becomes 3 (past the
		/// terminator), leaving 43 unread. Without a terminator, the rest of the buffer is decoded
		/// and Position goes to the end.
		/// </summary>
		public string GetString(Encoding encoding) {
			if (!HasRemaining) {
				return string.Empty;
			}
			// Encodings whose web name starts with utf-16 need a two-byte terminator, because
			// single zero bytes occur inside ordinary UTF-16 characters such as ASCII letters.
			var zeroByteStop = encoding.WebName.StartsWith("utf-16", StringComparison.OrdinalIgnoreCase);
			var start = Position; // 解码起始位置
			var limit = Capacity; // 解码终止位置
			int end; // 字符串终止位置
			int found = -1; // 字符串结束标志位置
			int skip; // 字符串结束标志长度

			// Looks for two zero bytes in a row, checking them in aligned pairs from start: a pair
			// with any non-zero byte is skipped whole.
			if (zeroByteStop) {
				var i = start;
				while (true) {
					var zero = Get(i) == 0;
					i++;
					// An odd trailing byte cannot start a pair, so it ends the search.
					if (i >= limit) {
						break;
					}
					if (!zero || Get(i) != 0) {
						i++;
						if (i < limit) {
							continue;
						}
						break;
					}
					if (zero) {
						found = i - 1;
						break;
					}
				}
				if (found < 0) {
					// No terminator: only a whole number of two-byte units is decoded. For
					// example, start 0 and limit 7 give found = skip = 6, leaving the odd last
					// byte unread.
					skip = found = start + (int)((limit - start) & ~1L);
				}
				else if (found + 2 <= limit) {
					// Skips both terminator bytes. For example, bytes 41 00 42 00 00 00 from 0
					// give found 4, decode 4 bytes, and leave Position at 6.
					skip = found + 2;
				}
				else {
					skip = found;
				}
			}
			else {
				// IndexOf returns an absolute index, so found can be compared directly with start
				// and limit.
				found = IndexOf(0);
				if (found < 0) {
					skip = found = limit;
				}
				else {
					skip = found + 1;
				}
			}
			// An empty string at a terminator still moves past it, so repeated calls walk through
			// a sequence of strings.
			if (start == found) {
				Position = skip;
				return string.Empty;
			}
			end = found;
			string s;
			if (HasArray) {
				var remaining = GetRemaining(end - start);
				s = encoding.GetString(remaining.Array, remaining.Offset, remaining.Count);
			}
			else {
				var bytes = new byte[end - start];
				Get(bytes, 0, bytes.Length);
				s = encoding.GetString(bytes);
			}
			Position = skip;
			return s;
		}

		/// <summary>
		/// 读取指定长度字符串
		/// </summary>
		/// <returns>The string.</returns>
		/// <param name="fieldSize">Field size.</param>
		public string GetString(int fieldSize) {
			return GetString(fieldSize, Encoding.UTF8);
		}

		/// <summary>
		/// Reads a fixed-width field of fieldSize bytes. The text ends at the first terminator
		/// inside the field (a zero byte, or an aligned zero pair for UTF-16), and Position always
		/// advances by the whole field, so padding after the terminator is skipped.
		/// </summary>
		public string GetString(int fieldSize, Encoding encoding) {
			if (fieldSize < 0) {
				throw new ArgumentException("fieldSize cannot be negative: " + fieldSize, nameof(fieldSize));
			}
			if (fieldSize == 0 || !HasRemaining) {
				return string.Empty;
			}
			var zeroByteStop = encoding.WebName.StartsWith("utf-16", StringComparison.OrdinalIgnoreCase);
			var start = Position; // 解码起始位置
			var limit = Capacity; // 解码终止位置
			int end;
			var found = start + fieldSize;

			// The whole field must be present; otherwise BufferUnderflowException is thrown before
			// anything is read or moved.
			if (limit < found) {
				throw new BufferUnderflowException();
			}

			if (zeroByteStop) {
				var i = start;
				for (; i < found; i += 2) {
					if (Get(i) == 0 && Get(i + 1) == 0) {
						break;
					}
				}
				end = i;
			}
			else {
				// For example, the 8-byte UTF-8 field 41 42 00 00 00 00 00 00 stops at index 2 and
				// decodes "AB", and Position then advances by 8.
				var i = start;
				for (; i < found; i++) {
					if (Get(i) == 0) {
						break;
					}
				}
				end = i;
			}
			// A field that starts with a terminator yields an empty string but is still consumed.
			if (start >= end) {
				Position = found;
				return string.Empty;
			}
			string s;
			if (HasArray) {
				var remaining = GetRemaining(end - start);
				s = encoding.GetString(remaining.Array, remaining.Offset, remaining.Count);
			}
			else {
				var bytes = new byte[end - start];
				Get(bytes, 0, bytes.Length);
				s = encoding.GetString(bytes);
			}
			Position = found;
			return s;
		}

		/// <summary>
		/// 缓冲区内写入字符串
		/// </summary>
		/// <returns>The buffer.</returns>
		/// <param name="s">要写入的字符串</param>
		public DataBuffer PuString(string s) {
			return PutString(s, Encoding.UTF8);
		}

		public DataBuffer PutString(string s, Encoding encoding) {
			// A null or empty s writes nothing.
			if (string.IsNullOrEmpty(s)) {
				return this;
			}
			return Put(encoding.GetBytes(s));
		}

		/// <summary>
		/// 返回第一个所在字节位置
		/// </summary>
		/// <returns>字节所在位置，未找到返回 -1</returns>
		/// <param name="b">要查找的字节</param>
		public int IndexOf(byte b) {
			if (HasArray) {
				var remaining = GetRemaining();
				for (var i = 0; i < remaining.Count; i++) {
					if (remaining.Array[i + remaining.Offset] == b) {
						// The match is found at array index i + Offset; adding Position to i gives
						// the same absolute index.
						return i + Position;
					}
				}
			}
			else {
				var start = Position;
				var limit = Capacity;
				for (var i = start; i < limit; i++) {
					if (Get(i) == b) {
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// 获取当前指针到结束位置的部分
		/// </summary>
		/// <returns>The remaining.</returns>
		public ArraySegment<byte> GetRemaining() {
			// The segment is a view over the current _hb, not a copy, and Position is not moved. A
			// later Flip or Skip replaces _hb, after which the segment no longer reflects the
			// buffer.
			return new ArraySegment<byte>(_hb, Position, Remaining);
		}

		public ArraySegment<byte> GetRemaining(int fieldSize) {
			// The same view limited to fieldSize bytes, or BufferUnderflowException if fewer
			// remain.
			if (Remaining < fieldSize) {
				throw new BufferUnderflowException();
			}
			return new ArraySegment<byte>(_hb, Position, fieldSize);
		}

		/// <summary>
		/// Returns i unchanged when it is a valid absolute index, so callers can use the call
		/// inline as an array index.
		/// </summary>
		protected int CheckIndex(int i) {
			if (i < 0 || i >= Capacity) {
				throw new IndexOutOfRangeException();
			}
			return i;
		}

		protected int CheckIndex(int i, int nb) {
			// Written as nb > Capacity - i rather than i + nb > Capacity, so a large i cannot
			// overflow int.
			if (i < 0 || nb > Capacity - i) {
				throw new IndexOutOfRangeException();
			}
			return i;
		}

		/// <summary>
		/// Returns the current Position and then advances it by one.
		/// </summary>
		protected int NextGetIndex() {
			if (Position >= Capacity) {
				throw new BufferUnderflowException();
			}
			return Position++;
		}

		/// <summary>
		/// Returns the start index of an nb-byte read and advances Position by nb.
		/// </summary>
		protected int NextGetIndex(int nb) {
			if (Remaining < nb) {
				throw new BufferUnderflowException();
			}
			var p = Position;
			Position += nb;
			return p;
		}

		/// <summary>
		/// ORs the four values so that any negative one sets the sign bit: a negative offset or
		/// length, an overflowing off + len, or a range past size. For example, off 2, len 5 and
		/// size 6 give size - (off + len) = -1, which throws.
		/// </summary>
		protected static void CheckBounds(int off, int len, int size) {
			if ((off | len | (off + len) | (size - (off + len))) < 0) {
				throw new IndexOutOfRangeException();
			}
		}

		/// <summary>
		/// Discards the bytes before the current position and sets the position to zero.
		/// If nothing remains, the buffer is cleared.
		/// </summary>
		public void Flip() {
			if (Position >= Capacity) {
				Clear();
				return;
			}
			// Copies the unread tail into a new array of exactly that size, so Capacity shrinks to
			// Remaining and earlier absolute indices no longer apply.
			var array = new byte[Remaining];
			System.Buffer.BlockCopy(_hb, Position, array, 0, array.Length);
			_hb = array;
			Position = 0;
		}

		/// <summary>
		/// Advances Position by count, clamped at the end, then by default compacts through Flip.
		/// For example, 10 bytes at Position 2 followed by Skip(3) leave a 5-byte array at Position
		/// 0. Passing flip as false keeps absolute indices valid.
		/// </summary>
		public void Skip(int count, bool flip = true) {
			if (count >= Remaining) {
				Position = Capacity;
			}
			else {
				Position += count;
			}
			if (flip) {
				Flip();
			}
		}

		/// <summary>
		/// Drops the array, so Capacity, Remaining and HasArray all read as empty, and the next Put
		/// starts a new array.
		/// </summary>
		public void Clear() {
			Position = 0;
			_hb = null;
		}

		/// <summary>
		/// Stateless helpers that read and write through GetInternal and PutInternal at absolute
		/// indices, with no bounds checks of their own; callers check ranges first. The L variants
		/// put the lowest byte at bi, and the B variants put the highest byte there.
		/// </summary>
		private static class Bits {

			public static short Swap(short x) {
				// For 0x1234: x << 8 is 0x123400 and the masked high byte is 0x12. OR gives
				// 0x123412, and the cast keeps the low 16 bits, 0x3412.
				return (short)((x << 8) | ((x >> 8) & 0xFF));
			}

			public static char Swap(char x) {
				return (char)((x << 8) | ((x >> 8) & 0xFF));
			}

			public static int Swap(int x) {
				// Swaps each 16-bit half and exchanges them; for example, 0x11223344 becomes
				// 0x44332211. The 0xFFFF mask stops sign extension of the low half from
				// overwriting the upper 16 bits.
				return (Swap((short)x) << 16) | (Swap((short)(x >> 16)) & 0xFFFF);
			}

			public static long Swap(long x) {
				// Same scheme for 64 bits; the 0xFFFFFFFFL mask stops the int's sign extension
				// from overwriting the upper 32 bits.
				return ((long)Swap((int)x) << 32) | (Swap((int)(x >> 32)) & 0xFFFFFFFFL);
			}

			// -- get/put char --

			private static char MakeCharLittleEndian(byte b) {
				return (char)b;
			}

			private static char MakeChar(byte b1, byte b0) {
				// b1 becomes the high byte and b0 the low byte.
				return (char)((b1 << 8) | (b0 & 0xff));
			}

			public static char GetCharLittleEndian(DataBuffer bb, int bi) {
				return MakeCharLittleEndian(bb.GetInternal(bi));
			}

			public static char GetCharL(DataBuffer bb, int bi) {
				// Little-endian: the byte at bi+1 is the high byte, so bytes 41 00 give 'A'.
				return MakeChar(bb.GetInternal(bi + 1), bb.GetInternal(bi));
			}

			public static char GetCharB(DataBuffer bb, int bi) {
				// Big-endian: the byte at bi is the high byte, so bytes 00 41 give 'A'.
				return MakeChar(bb.GetInternal(bi), bb.GetInternal(bi + 1));
			}

			public static char GetChar(DataBuffer bb, int bi, bool bigEndian) {
				return bigEndian ? GetCharB(bb, bi) : GetCharL(bb, bi);
			}

			private static byte Char1(char x) {
				return (byte)(x >> 8);
			}

			private static byte Char0(char x) {
				return (byte)(x >> 0);
			}

			public static void PutCharL(DataBuffer bb, int bi, char x) {
				bb.PutInternal(bi, Char0(x));
				bb.PutInternal(bi + 1, Char1(x));
			}

			public static void PutCharB(DataBuffer bb, int bi, char x) {
				bb.PutInternal(bi, Char1(x));
				bb.PutInternal(bi + 1, Char0(x));
			}

			public static void PutCharLittleEndian(DataBuffer bb, int bi, char x) {
				bb.PutInternal(bi, Char0(x));
			}

			public static void PutChar(DataBuffer bb, int bi, char x, bool bigEndian) {
				if (bigEndian) {
					PutCharB(bb, bi, x);
				}
				else {
					PutCharL(bb, bi, x);
				}
			}

			// -- get/put short --

			private static short MakeShort(byte b1, byte b0) {
				// The cast to short keeps the sign carried by b1's top bit; for example, bytes FF
				// FE give -2.
				return (short)((b1 << 8) | (b0 & 0xff));
			}

			public static short GetShortL(DataBuffer bb, int bi) {
				return MakeShort(bb.GetInternal(bi + 1), bb.GetInternal(bi));
			}

			public static short GetShortB(DataBuffer bb, int bi) {
				return MakeShort(bb.GetInternal(bi), bb.GetInternal(bi + 1));
			}

			public static short GetShort(DataBuffer bb, int bi, bool bigEndian) {
				return bigEndian ? GetShortB(bb, bi) : GetShortL(bb, bi);
			}

			private static byte Short1(short x) {
				return (byte)(x >> 8);
			}

			private static byte Short0(short x) {
				return (byte)(x >> 0);
			}

			public static void PutShortL(DataBuffer bb, int bi, short x) {
				bb.PutInternal(bi, Short0(x));
				bb.PutInternal(bi + 1, Short1(x));
			}

			public static void PutShortB(DataBuffer bb, int bi, short x) {
				bb.PutInternal(bi, Short1(x));
				bb.PutInternal(bi + 1, Short0(x));
			}

			public static void PutShort(DataBuffer bb, int bi, short x, bool bigEndian) {
				if (bigEndian) {
					PutShortB(bb, bi, x);
				}
				else {
					PutShortL(bb, bi, x);
				}
			}

			// -- get/put int --

			private static int MakeInt(byte b3, byte b2, byte b1, byte b0) {
				// Assembles four bytes from most significant (b3) to least significant (b0).
				return (((b3 & 0xff) << 24) | ((b2 & 0xff) << 16) | ((b1 & 0xff) << 8) | ((b0 & 0xff) << 0));
			}

			public static int GetIntL(DataBuffer bb, int bi) {
				return MakeInt(bb.GetInternal(bi + 3), bb.GetInternal(bi + 2), bb.GetInternal(bi + 1),
					bb.GetInternal(bi));
			}

			public static int GetIntB(DataBuffer bb, int bi) {
				return MakeInt(bb.GetInternal(bi), bb.GetInternal(bi + 1), bb.GetInternal(bi + 2),
					bb.GetInternal(bi + 3));
			}

			public static int GetInt(DataBuffer bb, int bi, bool bigEndian) {
				return bigEndian ? GetIntB(bb, bi) : GetIntL(bb, bi);
			}

			private static byte Int3(int x) {
				return (byte)(x >> 24);
			}

			private static byte Int2(int x) {
				return (byte)(x >> 16);
			}

			private static byte Int1(int x) {
				return (byte)(x >> 8);
			}

			private static byte Int0(int x) {
				return (byte)(x >> 0);
			}

			public static void PutIntL(DataBuffer bb, int bi, int x) {
				// Lowest byte at bi and highest at bi+3; write order does not matter because each
				// byte goes to its own index.
				bb.PutInternal(bi + 3, Int3(x));
				bb.PutInternal(bi + 2, Int2(x));
				bb.PutInternal(bi + 1, Int1(x));
				bb.PutInternal(bi + 0, Int0(x));
			}

			public static void PutIntB(DataBuffer bb, int bi, int x) {
				bb.PutInternal(bi + 0, Int3(x));
				bb.PutInternal(bi + 1, Int2(x));
				bb.PutInternal(bi + 2, Int1(x));
				bb.PutInternal(bi + 3, Int0(x));
			}

			public static void PutInt(DataBuffer bb, int bi, int x, bool bigEndian) {
				if (bigEndian) {
					PutIntB(bb, bi, x);
				}
				else {
					PutIntL(bb, bi, x);
				}
			}

			// -- get/put long --

			private static long MakeLong(byte b7, byte b6, byte b5, byte b4,
				byte b3, byte b2, byte b1, byte b0) {
				// Each byte is widened to long before shifting, because an int shift uses only the
				// low 5 bits of its count and would wrap shifts of 32 and more.
				return ((((long)b7 & 0xff) << 56) |
				        (((long)b6 & 0xff) << 48) |
				        (((long)b5 & 0xff) << 40) |
				        (((long)b4 & 0xff) << 32) |
				        (((long)b3 & 0xff) << 24) |
				        (((long)b2 & 0xff) << 16) |
				        (((long)b1 & 0xff) << 8) |
				        (((long)b0 & 0xff) << 0));
			}

			public static long GetLongL(DataBuffer bb, int bi) {
				return MakeLong(bb.GetInternal(bi + 7),
					bb.GetInternal(bi + 6),
					bb.GetInternal(bi + 5),
					bb.GetInternal(bi + 4),
					bb.GetInternal(bi + 3),
					bb.GetInternal(bi + 2),
					bb.GetInternal(bi + 1),
					bb.GetInternal(bi + 0));
			}

			public static long GetLongB(DataBuffer bb, int bi) {
				return MakeLong(bb.GetInternal(bi + 0),
					bb.GetInternal(bi + 1),
					bb.GetInternal(bi + 2),
					bb.GetInternal(bi + 3),
					bb.GetInternal(bi + 4),
					bb.GetInternal(bi + 5),
					bb.GetInternal(bi + 6),
					bb.GetInternal(bi + 7));
			}

			public static long GetLong(DataBuffer bb, int bi, bool bigEndian) {
				return bigEndian ? GetLongB(bb, bi) : GetLongL(bb, bi);
			}

			private static byte Long7(long x) {
				return (byte)(x >> 56);
			}

			private static byte Long6(long x) {
				return (byte)(x >> 48);
			}

			private static byte Long5(long x) {
				return (byte)(x >> 40);
			}

			private static byte Long4(long x) {
				return (byte)(x >> 32);
			}

			private static byte Long3(long x) {
				return (byte)(x >> 24);
			}

			private static byte Long2(long x) {
				return (byte)(x >> 16);
			}

			private static byte Long1(long x) {
				return (byte)(x >> 8);
			}

			private static byte Long0(long x) {
				return (byte)(x >> 0);
			}

			public static void PutLongL(DataBuffer bb, int bi, long x) {
				bb.PutInternal(bi + 7, Long7(x));
				bb.PutInternal(bi + 6, Long6(x));
				bb.PutInternal(bi + 5, Long5(x));
				bb.PutInternal(bi + 4, Long4(x));
				bb.PutInternal(bi + 3, Long3(x));
				bb.PutInternal(bi + 2, Long2(x));
				bb.PutInternal(bi + 1, Long1(x));
				bb.PutInternal(bi + 0, Long0(x));
			}

			public static void PutLongB(DataBuffer bb, int bi, long x) {
				bb.PutInternal(bi + 0, Long7(x));
				bb.PutInternal(bi + 1, Long6(x));
				bb.PutInternal(bi + 2, Long5(x));
				bb.PutInternal(bi + 3, Long4(x));
				bb.PutInternal(bi + 4, Long3(x));
				bb.PutInternal(bi + 5, Long2(x));
				bb.PutInternal(bi + 6, Long1(x));
				bb.PutInternal(bi + 7, Long0(x));
			}

			public static void PutLong(DataBuffer bb, int bi, long x, bool bigEndian) {
				if (bigEndian) {
					PutLongB(bb, bi, x);
				}
				else {
					PutLongL(bb, bi, x);
				}
			}

			// -- get/put float --

			public static float GetFloatL(DataBuffer bb, int bi) {
				// Reads the 32-bit pattern and reinterprets it as an IEEE 754 single, with no
				// numeric conversion.
				return Int32BitsToSingle(GetIntL(bb, bi));
			}

			public static float GetFloatB(DataBuffer bb, int bi) {
				return Int32BitsToSingle(GetIntB(bb, bi));
			}

			public static float GetFloat(DataBuffer bb, int bi, bool bigEndian) {
				return bigEndian ? GetFloatB(bb, bi) : GetFloatL(bb, bi);
			}

			public static void PutFloatL(DataBuffer bb, int bi, float x) {
				PutIntL(bb, bi, SingleToInt32Bits(x));
			}

			public static void PutFloatB(DataBuffer bb, int bi, float x) {
				PutIntB(bb, bi, SingleToInt32Bits(x));
			}

			public static void PutFloat(DataBuffer bb, int bi, float x, bool bigEndian) {
				if (bigEndian) {
					PutFloatB(bb, bi, x);
				}
				else {
					PutFloatL(bb, bi, x);
				}
			}

			// -- get/put double --
			public static double GetDoubleL(DataBuffer bb, int bi) {
				// BitConverter reinterprets the 64 raw bits as a double.
				return BitConverter.Int64BitsToDouble(GetLongL(bb, bi));
			}

			public static double GetDoubleB(DataBuffer bb, int bi) {
				return BitConverter.Int64BitsToDouble(GetLongB(bb, bi));
			}

			public static double GetDouble(DataBuffer bb, int bi, bool bigEndian) {
				return bigEndian ? GetDoubleB(bb, bi) : GetDoubleL(bb, bi);
			}

			public static void PutDoubleL(DataBuffer bb, int bi, double x) {
				PutLongL(bb, bi, BitConverter.DoubleToInt64Bits(x));
			}

			public static void PutDoubleB(DataBuffer bb, int bi, double x) {
				PutLongB(bb, bi, BitConverter.DoubleToInt64Bits(x));
			}

			public static void PutDouble(DataBuffer bb, int bi, double x, bool bigEndian) {
				if (bigEndian) {
					PutDoubleB(bb, bi, x);
				}
				else {
					PutDoubleL(bb, bi, x);
				}
			}

			// ---- Methods to support float and double

			private static int SingleToInt32Bits(float f) {
				// Round-trips through a BitConverter byte array; both calls use the machine's byte
				// order, so the bits come back unchanged.
				return BitConverter.ToInt32(BitConverter.GetBytes(f), 0);
			}

			private static float Int32BitsToSingle(int i) {
				return BitConverter.ToSingle(BitConverter.GetBytes(i), 0);
			}
		}
	}
}
