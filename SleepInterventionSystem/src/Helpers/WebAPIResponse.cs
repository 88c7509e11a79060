/*
 * Holds the result of one web API call: a numeric code, the raw RestSharp response, a message, the
 * parsed payload as object, and any caught exception.
 */
using RestSharp;
using System;

namespace SleepInterventionSystem.Helpers
{
    public class WebAPIResponse
    {
        public int Code { get; set; }

        public IRestResponse RestResponse { get; set; }

        public string Message { get; set; }

        public object Response { get; set; }

        public Exception Exception { get; set; }
    }
}
