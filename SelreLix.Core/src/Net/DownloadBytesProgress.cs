namespace SelreLix.Core.Net
{
    /// <summary>
    /// Progress of one download; TotalBytes is -1 until the size is known.
    /// </summary>
    public class DownloadBytesProgress
    {
        public DownloadBytesProgress(string url, long bytesReceived, int totalBytes)
        {
            Url = url;
            BytesReceived = bytesReceived;
            TotalBytes = totalBytes;
        }

        public string Url { get; }

        public long BytesReceived { get; }

        public int TotalBytes { get; }

        public float PercentComplete => TotalBytes <= 0 ? 0 : (float)BytesReceived / TotalBytes;

        public bool IsFinished => TotalBytes > 0 && BytesReceived == TotalBytes;
    }
}
