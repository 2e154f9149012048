using Godot;

/// <summary>
/// Static lookup tables keyed by spell, plus the caster's class for visuals; no instance is ever
/// created and no field holds state.
/// </summary>
public static class SpellDisplayHandler
{
    /// <summary>
    /// Returns the human-readable spell name by matching each enum value to a literal string; the
    /// character class plays no part, so every class sees the same name.
    /// </summary>
    public static string GetDisplayName(SpellIdentifier spellIdentifier)
    {
        // Each case returns at once, so no case falls through into the next; a value with no case
        // here drops out to the empty-string return below.
        switch (spellIdentifier)
        {
            case SpellIdentifier.EnergyBall:
                return "Energy Ball";
            case SpellIdentifier.EnergyShield:
                return "Energy Shield";
            case SpellIdentifier.EnergyStrike:
                return "Energy Strike";
            case SpellIdentifier.EnergyBounce:
                return "Energy Bounce";
            case SpellIdentifier.EnergyStream:
                return "Energy Stream";
            case SpellIdentifier.EnergyVoid:
                return "Energy Void";
            // The element spells use numbered placeholder names, for example FlameSpell2 shows as
            // "Flame Spell 2", while the six Energy spells have real names.
            case SpellIdentifier.FlameSpell1:
                return "Flame Spell 1";
            case SpellIdentifier.FlameSpell2:
                return "Flame Spell 2";
            case SpellIdentifier.HydroSpell1:
                return "Hydro Spell 1";
            case SpellIdentifier.HydroSpell2:
                return "Hydro Spell 2";
            case SpellIdentifier.SolarSpell1:
                return "Solar Spell 1";
            case SpellIdentifier.SolarSpell2:
                return "Solar Spell 2";
            case SpellIdentifier.LunarSpell1:
                return "Lunar Spell 1";
            case SpellIdentifier.LunarSpell2:
                return "Lunar Spell 2";
            case SpellIdentifier.FerroSpell1:
                return "Ferro Spell 1";
            case SpellIdentifier.FerroSpell2:
                return "Ferro Spell 2";
            case SpellIdentifier.NaturaSpell1:
                return "Natura Spell 1";
            case SpellIdentifier.NaturaSpell2:
                return "Natura Spell 2";
        }

        // Reached only for an enum value with no case above, such as a value added to
        // SpellIdentifier later or an integer cast into the enum. The caller gets "" rather than
        // null, so string handling downstream does not need a null check.
        return string.Empty;
    }

    /// <summary>
    /// Picks the icon for a spell, using the class to choose a themed variant for the six Energy
    /// spells. The class is nullable and defaults to Mage. Mage matches no named case, so it takes
    /// each default branch, and so does an explicit null: switching on a null Nullable matches only
    /// default. For example, (EnergyBall, SolarSorcerer) loads sorcerer/solar/energy_ball/icon.png,
    /// while (EnergyBall) alone loads players/energy_ball/icon.png.
    /// </summary>
    public static Texture2D GetIcon(SpellIdentifier spellIdentifier, CharacterClass? characterClass = CharacterClass.Mage)
    {
        // Two shapes follow. The Energy spells branch on all six elemental classes plus a
        // fallback. The element spells either ignore the class or accept just one class and
        // otherwise break out to the null return.
        switch (spellIdentifier)
        {
            case SpellIdentifier.EnergyBall:
                // The folder layout is archetype/element/spell: Flame and Hydro sit under
                // elementalist, Solar and Lunar under sorcerer, Ferro and Natura under conjurer. A
                // new class needs a matching case in every Energy block here and in
                // GetSpriteFrames and GetTexture.
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        // The trailing ! only silences the compiler's nullable warning. It adds no
                        // runtime check, so whatever GD.Load returns for this path goes straight
                        // back to the caller.
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/flame/energy_ball/icon.png")!;
                    case CharacterClass.HydroElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/hydro/energy_ball/icon.png")!;
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/solar/energy_ball/icon.png")!;
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/energy_ball/icon.png")!;
                    case CharacterClass.FerroConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/ferro/energy_ball/icon.png")!;
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/energy_ball/icon.png")!;
                    default:
                        // Fallback icon for Mage, null or any class without its own folder. This
                        // is the one path in the block that ignores the class.
                        return GD.Load<Texture2D>("res://assets/spells/players/energy_ball/icon.png")!;
                }

            case SpellIdentifier.EnergyStrike:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/flame/energy_strike/icon.png")!;
                    case CharacterClass.HydroElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/hydro/energy_strike/icon.png")!;
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/solar/energy_strike/icon.png")!;
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/energy_strike/icon.png")!;
                    case CharacterClass.FerroConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/ferro/energy_strike/icon.png")!;
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/energy_strike/icon.png")!;
                    default:
                        return GD.Load<Texture2D>("res://assets/spells/players/energy_strike/icon.png")!;
                }

            case SpellIdentifier.EnergyBounce:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/flame/energy_bounce/icon.png")!;
                    case CharacterClass.HydroElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/hydro/energy_bounce/icon.png")!;
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/solar/energy_bounce/icon.png")!;
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/energy_bounce/icon.png")!;
                    case CharacterClass.FerroConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/ferro/energy_bounce/icon.png")!;
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/energy_bounce/icon.png")!;
                    default:
                        return GD.Load<Texture2D>("res://assets/spells/players/energy_bounce/icon.png")!;
                }

            // EnergyShield is listed after EnergyBounce here but second in the other methods. Case
            // order does not matter because the values are distinct; only the spell-to-path
            // pairing counts.
            case SpellIdentifier.EnergyShield:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/flame/energy_shield/icon.png")!;
                    case CharacterClass.HydroElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/hydro/energy_shield/icon.png")!;
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/solar/energy_shield/icon.png")!;
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/energy_shield/icon.png")!;
                    case CharacterClass.FerroConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/ferro/energy_shield/icon.png")!;
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/energy_shield/icon.png")!;
                    default:
                        return GD.Load<Texture2D>("res://assets/spells/players/energy_shield/icon.png")!;
                }

            case SpellIdentifier.EnergyStream:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/flame/energy_stream/icon.png")!;
                    case CharacterClass.HydroElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/hydro/energy_stream/icon.png")!;
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/solar/energy_stream/icon.png")!;
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/energy_stream/icon.png")!;
                    case CharacterClass.FerroConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/ferro/energy_stream/icon.png")!;
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/energy_stream/icon.png")!;
                    default:
                        return GD.Load<Texture2D>("res://assets/spells/players/energy_stream/icon.png")!;
                }

            case SpellIdentifier.EnergyVoid:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/flame/energy_void/icon.png")!;
                    case CharacterClass.HydroElementalist:
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/hydro/energy_void/icon.png")!;
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/solar/energy_void/icon.png")!;
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/energy_void/icon.png")!;
                    case CharacterClass.FerroConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/ferro/energy_void/icon.png")!;
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/energy_void/icon.png")!;
                    default:
                        return GD.Load<Texture2D>("res://assets/spells/players/energy_void/icon.png")!;
                }

            // FlameSpell1 has an icon only when the class is FlameElementalist. Any other class,
            // including the Mage default and null, matches nothing in this inner switch and falls
            // to the break below.
            case SpellIdentifier.FlameSpell1:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        // These element-spell loads carry no ! and use file names that break the
                        // icon.png pattern, for example flame_spell_1_icon.png. A rename on disk
                        // must be mirrored in these literals.
                        return GD.Load<Texture2D>("res://assets/spells/players/elementalist/flame/flame_spell_1/flame_spell_1_icon.png");
                }

                // Leaves the outer switch and reaches the final return null, so a non-Flame caster
                // asking for FlameSpell1 gets no icon.
                break;
            // HydroSpell1, SolarSpell1, LunarSpell1 and LunarSpell2 return their icon whatever
            // characterClass is, even null. FlameSpell2, HydroSpell2, SolarSpell2 and FerroSpell2
            // have no case at all and reach the null return.
            case SpellIdentifier.HydroSpell1:
                return GD.Load<Texture2D>("res://assets/spells/players/elementalist/hydro/hydro_spell_1/hydro_spell_1_icon.png");
            case SpellIdentifier.SolarSpell1:
                // The file is named sunbeam_spell_icon.png, and LunarSpell2 below uses
                // moon_spell_icon.png, so the path cannot be built from the enum name.
                return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/solar/solar_spell_1/sunbeam_spell_icon.png");
            case SpellIdentifier.LunarSpell1:
                return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/lunar_spell_1/lunar_spell_1_icon.png");
            case SpellIdentifier.LunarSpell2:
                return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/lunar_spell_2/moon_spell_icon.png");
            // Same gate as FlameSpell1: only FerroConjurer gets this icon, and every other class
            // breaks to null.
            case SpellIdentifier.FerroSpell1:
                switch (characterClass)
                {
                    case CharacterClass.FerroConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/ferro/ferro_spell_1/icon.png");
                }

                break;
            // Both Natura spells are gated on NaturaConjurer. NaturaSpell1 loads the mini-mushroom
            // icon and NaturaSpell2 the heal icon, and each breaks to null for other classes.
            case SpellIdentifier.NaturaSpell1:
                switch (characterClass)
                {
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/natura_spell_1/natura_spell_mini_mushroom_icon.png");
                }

                break;
            case SpellIdentifier.NaturaSpell2:
                switch (characterClass)
                {
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/natura_spell_2/natura_spell_heal_icon.png");
                }

                break;
        }

        // Common exit for gated element spells cast by another class and for spells with no icon
        // case. The declared return type is non-nullable Texture2D, so the compiler will not warn
        // a caller that the result here is null.
        return null;
    }

    /// <summary>
    /// Returns tooltip text for a spell by matching each value to a literal; like GetDisplayName it
    /// ignores the class.
    /// </summary>
    public static string GetDescription(SpellIdentifier spellIdentifier)
    {
        switch (spellIdentifier)
        {
            case SpellIdentifier.EnergyBall:
                return "Emits a ball of concentrated spirit energy which propels forward at a high speed.";
            case SpellIdentifier.EnergyShield:
                return "Summons a large shield of energy which absorbs some damage for a fixed duration.";
            case SpellIdentifier.EnergyStrike:
                return "Strikes down a single Manakin, causing a high amount of damage.";
            case SpellIdentifier.EnergyBounce:
                return "Emits energy behind the player, propelling them forward at a high speed.";
            case SpellIdentifier.EnergyStream:
                // The only description that mentions a cost rule: mana use rises the longer the
                // stream is held. The rule is described here only and is not computed in this
                // class.
                return "Emits a continuous stream of concentrated spirit energy, damaging Manakin continuously in a short range. Mana consumption increases with duration.";
            case SpellIdentifier.EnergyVoid:
                return "Absorbs the spirit energy of nearby Manakin, slowing them down.";
            case SpellIdentifier.FlameSpell1:
                // Every element spell, FlameSpell1 through NaturaSpell2, returns "", the same as
                // the fallback below. A caller cannot tell an unwritten description from an
                // unknown spell by the result alone.
                return "";
            case SpellIdentifier.FlameSpell2:
                return "";
            case SpellIdentifier.HydroSpell1:
                return "";
            case SpellIdentifier.HydroSpell2:
                return "";
            case SpellIdentifier.SolarSpell1:
                return "";
            case SpellIdentifier.SolarSpell2:
                return "";
            case SpellIdentifier.LunarSpell1:
                return "";
            case SpellIdentifier.LunarSpell2:
                return "";
            case SpellIdentifier.FerroSpell1:
                return "";
            case SpellIdentifier.FerroSpell2:
                return "";
            case SpellIdentifier.NaturaSpell1:
                return "";
            case SpellIdentifier.NaturaSpell2:
                return "";
        }

        // Reached only for enum values without a case above, giving the same empty text as the
        // element spells.
        return string.Empty;
    }

    /// <summary>
    /// Returns a particle texture, and EnergyStream is the only spell that has one. The class here
    /// is non-nullable with no default, so callers must pass one. Mage and any other unnamed class
    /// fall to the shared players/energy_stream/particles.png.
    /// </summary>
    public static Texture2D GetTexture(SpellIdentifier spellIdentifier, CharacterClass characterClass)
    {
        // A single if instead of a switch: any spell other than EnergyStream skips straight to
        // return null without looking at the class.
        if (spellIdentifier == SpellIdentifier.EnergyStream)
        {
            switch (characterClass)
            {
                case CharacterClass.FlameElementalist:
                    // The path mirrors the icon and frames folders for the same class and spell,
                    // with particles.png in place of icon.png or the .tres file.
                    return GD.Load<Texture2D>("res://assets/spells/players/elementalist/flame/energy_stream/particles.png");
                case CharacterClass.HydroElementalist:
                    return GD.Load<Texture2D>("res://assets/spells/players/elementalist/hydro/energy_stream/particles.png");
                case CharacterClass.SolarSorcerer:
                    return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/solar/energy_stream/particles.png");
                case CharacterClass.LunarSorcerer:
                    return GD.Load<Texture2D>("res://assets/spells/players/sorcerer/lunar/energy_stream/particles.png");
                case CharacterClass.FerroConjurer:
                    return GD.Load<Texture2D>("res://assets/spells/players/conjurer/ferro/energy_stream/particles.png");
                case CharacterClass.NaturaConjurer:
                    return GD.Load<Texture2D>("res://assets/spells/players/conjurer/natura/energy_stream/particles.png");
                default:
                    return GD.Load<Texture2D>("res://assets/spells/players/energy_stream/particles.png");
            }
        }

        // Every spell except EnergyStream ends here, so a caller has to check for null before
        // applying the texture.
        return null;
    }

    /// <summary>
    /// Returns the SpriteFrames animation resource for a spell, using the same class branching and
    /// fallback as the Energy icons in GetIcon. Five spells are covered: EnergyBall, EnergyShield,
    /// EnergyStrike, EnergyBounce and EnergyVoid.
    /// </summary>
    public static SpriteFrames GetSpriteFrames(SpellIdentifier spellIdentifier, CharacterClass characterClass)
    {
        // EnergyStream and every element spell have no case here and fall to the null return;
        // EnergyStream's visuals come from GetTexture instead.
        switch (spellIdentifier)
        {
            case SpellIdentifier.EnergyBall:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        // Frames files are named after the spell folder, for example
                        // energy_ball/energy_ball.tres, and are loaded as SpriteFrames. A resource
                        // of another type at this path would not load as SpriteFrames.
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/flame/energy_ball/energy_ball.tres");
                    case CharacterClass.HydroElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/hydro/energy_ball/energy_ball.tres");
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/solar/energy_ball/energy_ball.tres");
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/lunar/energy_ball/energy_ball.tres");
                    case CharacterClass.FerroConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/ferro/energy_ball/energy_ball.tres");
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/natura/energy_ball/energy_ball.tres");
                    default:
                        // Default covers Mage and any class without its own folder, the same
                        // fallback rule as in GetIcon and GetTexture.
                        return GD.Load<SpriteFrames>("res://assets/spells/players/energy_ball/energy_ball.tres");
                }

            case SpellIdentifier.EnergyShield:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/flame/energy_shield/energy_shield.tres");
                    case CharacterClass.HydroElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/hydro/energy_shield/energy_shield.tres");
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/solar/energy_shield/energy_shield.tres");
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/lunar/energy_shield/energy_shield.tres");
                    case CharacterClass.FerroConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/ferro/energy_shield/energy_shield.tres");
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/natura/energy_shield/energy_shield.tres");
                    default:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/energy_shield/energy_shield.tres");
                }

            case SpellIdentifier.EnergyStrike:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/flame/energy_strike/energy_strike.tres");
                    case CharacterClass.HydroElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/hydro/energy_strike/energy_strike.tres");
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/solar/energy_strike/energy_strike.tres");
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/lunar/energy_strike/energy_strike.tres");
                    case CharacterClass.FerroConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/ferro/energy_strike/energy_strike.tres");
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/natura/energy_strike/energy_strike.tres");
                    default:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/energy_strike/energy_strike.tres");
                }

            case SpellIdentifier.EnergyBounce:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/flame/energy_bounce/energy_bounce.tres");
                    case CharacterClass.HydroElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/hydro/energy_bounce/energy_bounce.tres");
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/solar/energy_bounce/energy_bounce.tres");
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/lunar/energy_bounce/energy_bounce.tres");
                    case CharacterClass.FerroConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/ferro/energy_bounce/energy_bounce.tres");
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/natura/energy_bounce/energy_bounce.tres");
                    default:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/energy_bounce/energy_bounce.tres");
                }

            case SpellIdentifier.EnergyVoid:
                switch (characterClass)
                {
                    case CharacterClass.FlameElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/flame/energy_void/energy_void.tres");
                    case CharacterClass.HydroElementalist:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/elementalist/hydro/energy_void/energy_void.tres");
                    case CharacterClass.SolarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/solar/energy_void/energy_void.tres");
                    case CharacterClass.LunarSorcerer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/sorcerer/lunar/energy_void/energy_void.tres");
                    case CharacterClass.FerroConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/ferro/energy_void/energy_void.tres");
                    case CharacterClass.NaturaConjurer:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/conjurer/natura/energy_void/energy_void.tres");
                    default:
                        return GD.Load<SpriteFrames>("res://assets/spells/players/energy_void/energy_void.tres");
                }
        }

        // Callers get null both for spells with no animation and for values outside the enum's
        // named members, so they must check before assigning the frames.
        return null;
    }

    /// <summary>
    /// Reports whether a cast effect should be shown for a spell. The three listed spells share one
    /// return through stacked case labels, and the class is not consulted.
    /// </summary>
    public static bool ShouldDisplayCastEffect(SpellIdentifier spellIdentifier)
    {
        switch (spellIdentifier)
        {
            case SpellIdentifier.EnergyBall:
            case SpellIdentifier.EnergyStream:
            // HydroSpell1 is the only element spell that enables the effect. The rest of the
            // element spells, along with EnergyShield, EnergyStrike, EnergyBounce and EnergyVoid,
            // take the false return.
            case SpellIdentifier.HydroSpell1:
                return true;
        }

        // Default for every unlisted spell and for unknown enum values, so a new spell shows no
        // cast effect until it is added to the cases above.
        return false;
    }
}
