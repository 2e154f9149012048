global using System;
global using System.Collections.Generic;
global using System.Linq;
global using Godot;
global using MemoryPack;
global using Environment = System.Environment;

#if TOOLS
global using System.Text.RegularExpressions;
#endif
