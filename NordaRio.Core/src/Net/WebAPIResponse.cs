/*
 * Result of AccessWebAPIAsync: Code and Response come from the envelope, while Message and
 * Exception describe failures.
 */
using RestSharp;
using System;

namespace NordaRio.Core.Net
{
    public class WebAPIResponse
    {
        public ErrorCode Code { get; set; }

        public IRestResponse RestResponse { get; set; }

        public string Message { get; set; }

        public object Response { get; set; }

        public Exception Exception { get; set; }
    }
}
