/*
 * Logging contract with four ordered levels, from Debug 0 to Error 3. Every write returns a
 * string, and logs can be listed or deleted by level.
 */
using System;
using System.Collections.Generic;

namespace SelreLix.Core.Services
{
    public enum LogLevel
    {
        Debug = 0,
		Info = 1,
        Warn = 2,
        Error = 3
    }

    public interface ILogService
    {
        string WriteDebug(string debugMessage);

        string WriteInfo(string info);

        string WriteWarn(string warn);

        string WriteError(Exception ex, string handler = "");

        string WriteLog(LogLevel logLevel, string message);

        IEnumerable<string> GetLogs(LogLevel logLevel);

        bool DeleteLogs(LogLevel logLevel);
    }
}
