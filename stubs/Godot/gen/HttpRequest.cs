// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class HttpRequest : Node
{
    public event HttpRequest.RequestCompletedEventHandler RequestCompleted;
    public Error Request(string url, string[] customHeaders = null, HttpClient.Method method = HttpClient.Method.Get, string requestData = "") => throw new NotImplementedException();
    public Error Request(string url, ReadOnlySpan<string> customHeaders, HttpClient.Method method, string requestData) => throw new NotImplementedException();
    public Error RequestRaw(string url, string[] customHeaders = null, HttpClient.Method method = HttpClient.Method.Get, byte[] requestDataRaw = null) => throw new NotImplementedException();
    public Error RequestRaw(string url, ReadOnlySpan<string> customHeaders, HttpClient.Method method, ReadOnlySpan<byte> requestDataRaw) => throw new NotImplementedException();

    public delegate void RequestCompletedEventHandler(long result, long responseCode, string[] headers, byte[] body);
}
