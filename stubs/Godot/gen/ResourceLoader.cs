// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public static class ResourceLoader
{
    public static T Load<T>(string path, string typeHint = null, ResourceLoader.CacheMode cacheMode = ResourceLoader.CacheMode.Reuse) where T : class => throw new NotImplementedException();
    public static Resource Load(string path, string typeHint = "", ResourceLoader.CacheMode cacheMode = ResourceLoader.CacheMode.Reuse) => throw new NotImplementedException();

    public enum CacheMode : long
    {
        Ignore = 0,
        Replace = 2,
        Reuse = 1,
    }
}
