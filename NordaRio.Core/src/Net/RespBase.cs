/*
 * Envelope decoded from every reply: a result code, a message and the typed data.
 */
namespace NordaRio.Core.Net
{
    public class RespBase<T>
    {
        public ErrorCode code { get; set; }

        public string msg { get; set; }

        public T data { get; set; }
    }
}
