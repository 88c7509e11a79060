/*
 * Downloads one file over HTTP fully into memory and returns its bytes.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace BRARENEX.Standard.MattressUpdatePlugin {
    public static class Downloader {
        /// <summary>
        /// 下载文件,返回字节数组
        /// </summary>
        /// <param name="fileUri">升级包文件完整路径</param>
        /// <param name="timeoutSeconds">超时时间（秒）默认100s</param>
        public static async Task<byte[]> DownloadUpdatePackAsync(string fileUri, int timeoutSeconds = 100) {
            using (var httpClient = new HttpClient()) {
                // HttpClient rejects a zero or negative timeout, and a request that runs past the
                // limit fails with TaskCanceledException.
                httpClient.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
                using (Stream sourceStream = await httpClient.GetStreamAsync(fileUri)) {
                    using (MemoryStream destinationStream = new MemoryStream()) {
                        // The whole body is buffered before returning, so memory use grows with
                        // the file size.
                        await sourceStream.CopyToAsync(destinationStream);
                        return destinationStream.ToArray();
                    }
                }
            }
        }
    }
}
