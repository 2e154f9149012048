using Godot;

/// <summary>
///     Represents a map name label that shows the name of the map and the region the player currently is in.
/// </summary>
public partial class MapLabel : Label
{
    #region Custom Methods

    /// <summary>
    ///     Sets the text of the map label.
    /// </summary>
    /// <param name="mapIdentifier">The instance of the index of the map.</param>
    /// <param name="ownerName">The name of the owner the map belongs to.</param>
    public void SetMapLabel(MapIdentifier mapIdentifier, string ownerName)
    {
        // Produces "Region: Map". The region comes from the map identifier alone, while the map
        // name also depends on the owner name.
        SetText(
            $"{MapDisplayHandler.GetRegionNameByRegionIdentifier(MapData.GetRegionIdentifierByMapIdentifier(mapIdentifier))}: " +
            $"{MapDisplayHandler.GetMapNameByIdentifier(mapIdentifier, ownerName)}");
    }

    #endregion Custom Methods
}
