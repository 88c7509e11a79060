/*
 * Contract for a data connection to an IEndPoint. It can open, close, reset to another endpoint or
 * reconnect, with settings for timeout, auto-reconnect, reconnect interval and MaxReconnectTime.
 * Decoders and encoders are registered with AddDecoder and AddEncoder, Send takes IEncodeData, and
 * received data, state changes and caught exceptions arrive as events. DataProducerState lists the
 * connection states, numbered from 1 to 9.
 */
using System;
using System.Threading.Tasks;
using SelreLix.Core.Codec;

namespace SelreLix.Core.IO {

	public interface IDataProducer {

		IEndPoint EndPoint { get; set; }

		DataProducerState State { get; }

		TimeSpan TimeOut { get; set; }

		bool AutoReconnect { get; set; }

		TimeSpan ReconnectInterval{ get; set; }

		int MaxReconnectTime { get; set; }
			
		void Reset(IEndPoint endPoint);

		Task<bool> Open();

		void Reconnect();

		Task<bool> Close();

		void AddDecoder(IDataDecoder dataDecoder);

		void AddEncoder(IDataEncoder dataEncoder);

		Task Send(IEncodeData data);

		event EventHandler Opened;

		event EventHandler Closed;

		event DataReceivedEventHandler DataReceived;

		event DataProducerStateChangedEventHandler StateChanged;

		event EventHandler<IoExceptionEventArgs> ExceptionCaught;
	}

	public delegate void DataReceivedEventHandler(object sender, DataReceivedEventArgs e);

	public enum DataProducerState {

		Disconnected = 0x1,//断开
		Connecting = 0x2,//连接
		Connected = 0x3,//已连接
		Disconnecting = 0x4,//正在断开
		ReconnectFailed = 0x5,//重连失败
		NetworkError = 0x6,//网络错误
		NotConnected = 0x7,//未连接
		Ready = 0x8,//就绪
		Unknown = 0x9,//未知
	}

	public delegate void DataProducerStateChangedEventHandler(object sender, DataProducerStateChangedEventArgs e);
}
