/*
 * A MemoryPack-serializable struct holding one player report: names, reporter id, token and four
 * category flags.
 */
using MemoryPack;

[MemoryPackable]
public partial struct PlayerReportData
{
    /// <summary>
    /// Each field is required, so an object initializer must set all seven.
    /// </summary>
    public required bool BottingOrHacking;
    public required string CharacterName;
    public required bool Harassment;
    public required bool InappropriateLanguage;
    public required bool Other;
    public required string ReportingCharacterId;
    public required string Token;
}
