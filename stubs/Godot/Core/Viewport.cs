// Stand-in for the Godot engine: the viewport and window (no screen: the window's size is the
// size that DisplayServer holds) and the textures, all blank.
using System;
using System.IO;
using System.IO.Compression;

namespace Godot;

public class Viewport : Node
{
    public event Action SizeChanged;

    public uint CanvasCullMask { get; set; }

    public World2D World2D { get; set; } = new();

    /// <summary>Set while an input event is being handed out, once a node marks it handled.</summary>
    internal bool InputHandled;

    /// <summary>Where the host last pointed the mouse.</summary>
    internal Vector2 MousePosition;

    public Vector2 GetMousePosition() => MousePosition;

    public ViewportTexture GetTexture() => new() { Size = DisplayServer.WindowGetSize() };

    public Rect2 GetVisibleRect() => new(Vector2.Zero, DisplayServer.WindowGetSize());

    public void SetCanvasCullMask(uint mask) => CanvasCullMask = mask;

    public void SetInputAsHandled() => InputHandled = true;

    public void SetWorld2D(World2D world2D) => World2D = world2D;

    internal void RaiseSizeChanged() => SizeChanged?.Invoke();
}

public class Window : Viewport
{
    public float ContentScaleFactor { get; set; } = 1f;

    public void SetContentScaleFactor(float factor) => ContentScaleFactor = factor;
}

public class World2D : Resource
{
}

public class Texture : Resource
{
}

/// <summary>A blank texture; without art its size is a small square.</summary>
public class Texture2D : Texture
{
    internal Vector2I Size { get; init; } = new(16, 16);

    public int GetWidth() => Size.X;

    public int GetHeight() => Size.Y;

    public Vector2 GetSize() => Size;

    public Image GetImage() => new() { Size = Size };
}

public class CompressedTexture2D : Texture2D
{
}

public class ViewportTexture : Texture2D
{
}

/// <summary>A blank image; saving writes a transparent PNG of its size.</summary>
public class Image : Resource
{
    internal Vector2I Size { get; init; }

    public Error SavePng(string path)
    {
        var file = ProjectSettings.GlobalizePath(path);
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file))!);

        using var png = new MemoryStream();
        png.Write([0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A]);

        var header = new byte[13];
        WriteBigEndian(header, 0, (uint)Size.X);
        WriteBigEndian(header, 4, (uint)Size.Y);
        header[8] = 8;  // bits per channel
        header[9] = 6;  // RGBA
        WriteChunk(png, "IHDR", header);

        using var pixels = new MemoryStream();
        using (var zlib = new ZLibStream(pixels, CompressionLevel.Fastest, true))
        {
            var row = new byte[1 + Size.X * 4];
            for (var y = 0; y < Size.Y; y++) zlib.Write(row);
        }
        WriteChunk(png, "IDAT", pixels.ToArray());
        WriteChunk(png, "IEND", []);

        File.WriteAllBytes(file, png.ToArray());
        return Error.Ok;
    }

    private static void WriteChunk(Stream stream, string type, byte[] data)
    {
        var chunk = new byte[12 + data.Length];
        WriteBigEndian(chunk, 0, (uint)data.Length);
        for (var i = 0; i < 4; i++) chunk[4 + i] = (byte)type[i];
        data.CopyTo(chunk, 8);
        WriteBigEndian(chunk, 8 + data.Length, Crc32(chunk.AsSpan(4, 4 + data.Length)));
        stream.Write(chunk);
    }

    private static void WriteBigEndian(byte[] buffer, int offset, uint value)
    {
        buffer[offset] = (byte)(value >> 24);
        buffer[offset + 1] = (byte)(value >> 16);
        buffer[offset + 2] = (byte)(value >> 8);
        buffer[offset + 3] = (byte)value;
    }

    private static uint Crc32(ReadOnlySpan<byte> bytes)
    {
        var crc = 0xFFFFFFFFu;
        foreach (var b in bytes)
        {
            crc ^= b;
            for (var k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
        }

        return ~crc;
    }
}
