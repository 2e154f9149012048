// Stand-in for the Godot engine: HttpRequest, making real HTTP requests. The request runs in the
// background; RequestCompleted is raised on the main loop, as in Godot.
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Godot;

/// <summary>
/// A call made while a request is still running also returns Ok and sends at once, where Godot
/// returns a busy error.
/// </summary>
public class HttpRequest : Node
{
    /// <summary>
    /// Requests time out after ten seconds, while Godot's default timeout is zero, meaning none.
    /// </summary>
    private static readonly System.Net.Http.HttpClient _client = new() { Timeout = TimeSpan.FromSeconds(10) };

    public event RequestCompletedEventHandler RequestCompleted;

    public delegate void RequestCompletedEventHandler(long result, long responseCode, string[] headers, byte[] body);

    public Error Request(string url, string[] customHeaders = null, HttpClient.Method method = HttpClient.Method.Get, string requestData = "") =>
        Send(url, customHeaders, method, string.IsNullOrEmpty(requestData) ? null : System.Text.Encoding.UTF8.GetBytes(requestData));

    public Error RequestRaw(string url, string[] customHeaders = null, HttpClient.Method method = HttpClient.Method.Get, byte[] requestDataRaw = null) =>
        Send(url, customHeaders, method, requestDataRaw);

    private Error Send(string url, string[] customHeaders, HttpClient.Method method, byte[] body)
    {
        var tree = GetTree() ?? SceneTree.Current;
        var message = new HttpRequestMessage(method == HttpClient.Method.Post ? HttpMethod.Post : HttpMethod.Get, url);
        string contentType = null;
        foreach (var header in customHeaders ?? [])
        {
            var colon = header.IndexOf(':');
            var (name, value) = (header[..colon].Trim(), header[(colon + 1)..].Trim());
            if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = value;
            else message.Headers.TryAddWithoutValidation(name, value);
        }

        if (body != null)
        {
            message.Content = new ByteArrayContent(body);
            if (contentType != null) message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
        }

        Task.Run(async () =>
        {
            try
            {
                using var response = await _client.SendAsync(message);
                var bytes = await response.Content.ReadAsByteArrayAsync();
                var headers = response.Headers.Concat(response.Content.Headers).Select(h => $"{h.Key}: {string.Join(", ", h.Value)}").ToArray();
                tree.Post(() => RequestCompleted?.Invoke((long)Result.Success, (long)response.StatusCode, headers, bytes));
            }
            catch (Exception)
            {
                // Any failure, a timeout included, is reported as CantConnect.
                tree.Post(() => RequestCompleted?.Invoke((long)Result.CantConnect, 0, [], []));
            }
        });

        return Error.Ok;
    }

    public enum Result : long
    {
        Success = 0,
        CantConnect = 2,
    }
}

public class HttpClient : RefCounted
{
    public enum Method : long
    {
        Get = 0,
        Post = 2,
    }
}
