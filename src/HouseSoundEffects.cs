using Godot;

public partial class HouseSoundEffects : AudioStreamPlayer2D
{
    public enum EffectName
    {
        FurniturePlaced,
        FurnitureRemoved
    }

    /// <summary>
    /// Loaded once for the type and shared by every instance.
    /// </summary>
    private static readonly AudioStreamWav _furniturePlacedSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/house/furniture_placed.wav");
    private static readonly AudioStreamWav _furnitureRemovedSound = ResourceLoader.Load<AudioStreamWav>("res://assets/audio/effects/house/furniture_removed.wav");

    public override void _Ready()
    {
        Bus = General.SoundEffectsBusName;

        Events.FurnitureItemPlacementInitiated += OnFurnitureItemPlacementInitiated;
        Events.FurnitureItemRemovalInitiated += OnFurnitureItemRemovalInitiated;

        // Explicitly play the audio stream player. There was an issue where the ordering of the node caused the sounds to not play (i.e. when
        // the audio stream player in node order is after a certain node, that node always failed to play the audio).

        Play();
    }

    /// <summary>
    /// Unsubscribing stops the event source from calling into a node that has left the tree.
    /// </summary>
    public override void _ExitTree()
    {
        Events.FurnitureItemPlacementInitiated -= OnFurnitureItemPlacementInitiated;
        Events.FurnitureItemRemovalInitiated -= OnFurnitureItemRemovalInitiated;
    }

    /// <summary>
    /// Needs the stream to be an AudioStreamPolyphonic that is already playing, or the cast yields
    /// null. Overlapping effects mix rather than cut each other off.
    /// </summary>
    private void PlayEffect(EffectName effectName)
    {
        var soundEffect = GetSoundEffect(effectName);
        if (soundEffect is not null)
        {
            // Explicitly play using the polyphonic stream playback. The playback of this stream is used in the ready function above.
            (GetStreamPlayback() as AudioStreamPlaybackPolyphonic).PlayStream(soundEffect);
        }
    }

    private static AudioStream GetSoundEffect(EffectName effectName)
    {
        switch (effectName)
        {
            case EffectName.FurniturePlaced:
                return _furniturePlacedSound;
            case EffectName.FurnitureRemoved:
                return _furnitureRemovedSound;
            // Unmapped names return null, so PlayEffect plays nothing.
            default:
                return null;
        }
    }

    /// <summary>
    /// Item, position and flip never change which sound plays.
    /// </summary>
    private void OnFurnitureItemPlacementInitiated(CosmeticItem furnitureItem, Vector2 position, bool flipped)
    {
        PlayEffect(EffectName.FurniturePlaced);
    }

    private void OnFurnitureItemRemovalInitiated(string uniqueIdentifier)
    {
        PlayEffect(EffectName.FurnitureRemoved);
    }
}
