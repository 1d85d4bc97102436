using System;
using System.Collections.Concurrent;

/// <summary>
/// State of the online licence check: the queue of pending authentications, its lock, the
/// registration being checked and the server's answer (times in ticks).
/// </summary>
internal static class BRASARELInfo
{
    internal static ConcurrentQueue<BRASARELCallPara> queue = new ConcurrentQueue<BRASARELCallPara>();

    internal static int isProcessing;

    internal static RegInfo regInfo;

    internal static long serverTimeC;

    internal static long serverTimeD;

    /// <summary>
    /// A licence-server address: with the setting CSRS_LICENCE_SERVER (an environment variable,
    /// e.g. http://127.0.0.1:8766) the scheme and host of url are replaced by it. Other servers
    /// (the news of MapSelectForm: CSRS_NEWS_SERVER) name their own setting.
    /// </summary>
    internal static string Server(string url, string setting = "CSRS_LICENCE_SERVER")
    {
        string server = Environment.GetEnvironmentVariable(setting);
        if (string.IsNullOrEmpty(server))
        {
            return url;
        }
        int path = url.IndexOf('/', url.IndexOf("//") + 2);
        return server.TrimEnd('/') + url.Substring(path);
    }
}
