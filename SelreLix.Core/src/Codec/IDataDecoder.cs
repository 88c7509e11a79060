/*
 * Decoder contract: exposes a DataBuffer and a minimum decodable length, tests whether decoding is
 * possible, and decodes byte or string input into IDecodeData.
 */
using System;
using System.Text;
using SelreLix.Core.Buffer;

namespace SelreLix.Core.Codec {

	public interface IDataDecoder {

		int MinDecodableLength { get; set; }

		DataBuffer Buffer { get; }

		bool Decodable();

		bool Decodable(int remaining);

		IDecodeData Decode(byte[] buffer);

		IDecodeData Decode(string buffer);

		IDecodeData Decode(string buffer, Encoding encoding);

	}
}
