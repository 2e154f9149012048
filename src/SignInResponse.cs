/*
 * Holds the account id and token returned on sign-in, serialized by MemoryPack.
 */
using MemoryPack;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
[MemoryPackable]
public partial struct SignInResponse
{
    public required string AccountId;
    public required string Token;
}
