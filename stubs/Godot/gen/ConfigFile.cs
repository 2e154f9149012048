// Stand-in for the Godot engine (generated signatures, behaviour to write).
using System;
using System.Collections.Generic;

namespace Godot;

public class ConfigFile : RefCounted
{
    public void EraseSectionKey(string section, string key) => throw new NotImplementedException();
    public Variant GetValue(string section, string key, Variant @default = default) => throw new NotImplementedException();
    public bool HasSection(string section) => throw new NotImplementedException();
    public bool HasSectionKey(string section, string key) => throw new NotImplementedException();
    public Error Load(string path) => throw new NotImplementedException();
    public Error Save(string path) => throw new NotImplementedException();
    public void SetValue(string section, string key, Variant value) => throw new NotImplementedException();
}
