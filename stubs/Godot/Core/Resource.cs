// Stand-in for the Godot engine: resources. There is no art or sound here, so a loaded texture,
// sprite frames, audio stream or .tres resource is a blank placeholder made in memory; a packed
// scene makes its root as SceneBuilder describes. A few resources are read from their files:
// the audio bus layout (its bus names).
using System;
using System.Collections.Generic;

namespace Godot;

public class RefCounted : GodotObject
{
    public new class SignalName : GodotObject.SignalName
    {
    }
}

public class Resource : RefCounted
{
    internal string ResourcePath { get; set; }

    public Resource Duplicate(bool subresources = false) => (Resource)MemberwiseClone();
}

public class PackedScene : Resource
{
    /// <summary>Makes the scene's root: of type T, or the class named like the file where it is a T.</summary>
    public T Instantiate<T>(GenEditState editState = GenEditState.Disabled) where T : class =>
        (T)(object)SceneBuilder.Instantiate(ResourcePath, typeof(T));

    public Node Instantiate(GenEditState editState = GenEditState.Disabled) => SceneBuilder.Instantiate(ResourcePath, null);

    public enum GenEditState : long
    {
        Disabled = 0,
    }
}

public static class ResourceLoader
{
    private static readonly Dictionary<string, Resource> _cache = new();

    public static T Load<T>(string path, string typeHint = null, CacheMode cacheMode = CacheMode.Reuse) where T : class =>
        Load(path, typeof(T), cacheMode) as T;

    public static Resource Load(string path, string typeHint = "", CacheMode cacheMode = CacheMode.Reuse) =>
        Load(path, typeof(Resource), cacheMode);

    private static Resource Load(string path, Type type, CacheMode cacheMode)
    {
        if (string.IsNullOrEmpty(path)) return null;
        if (cacheMode == CacheMode.Reuse && _cache.TryGetValue(path, out var cached) && type.IsInstanceOfType(cached)) return cached;

        var extension = System.IO.Path.GetExtension(path).ToLowerInvariant();
        if (type == typeof(Resource))
        {
            type = extension switch
            {
                ".tscn" or ".scn" => typeof(PackedScene),
                ".png" or ".jpg" or ".svg" or ".webp" => typeof(CompressedTexture2D),
                ".wav" => typeof(AudioStreamWav),
                ".ogg" => typeof(AudioStreamOggVorbis),
                _ => typeof(Resource),
            };
        }

        if (type.IsAbstract) return null;

        var resource = (Resource)Activator.CreateInstance(type, true)!;
        resource.ResourcePath = path;
        if (resource is AudioBusLayout layout) layout.Read(ProjectSettings.GlobalizePath(path));

        if (cacheMode != CacheMode.Ignore) _cache[path] = resource;
        return resource;
    }

    public enum CacheMode : long
    {
        Ignore = 0,
        Reuse = 1,
        Replace = 2,
    }
}
