/*
 * Maps each enemy identifier to what is needed to show it: a preview texture loaded from a fixed
 * resource path, a display name, and an offset for its sprite. The three methods are independent
 * switches over the same twenty enemy values, grouped as common and rare. Adding an enemy
 * therefore means adding a case to each switch. An identifier missing from a switch falls to that
 * switch's default instead of failing.
 */
using Godot;

public static class EnemyDisplayHandler
{
    public static Texture2D? GetEnemyPreview(EnemyIdentifier enemyIdentifier)
    {
        switch(enemyIdentifier)
        {
            // COMMON
            case EnemyIdentifier.BabySnail:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/baby_snail/preview.png");
            case EnemyIdentifier.Snail:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/snail/preview.png");
            case EnemyIdentifier.Toad:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/toad/preview.png");
            case EnemyIdentifier.Skunk:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/skunk/preview.png");
            case EnemyIdentifier.Fox:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/fox/preview.png");
            case EnemyIdentifier.WhiteFox:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/white_fox/preview.png");
            case EnemyIdentifier.BabyDeer:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/baby_deer/preview.png");
            case EnemyIdentifier.Deer:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/deer/preview.png");
            case EnemyIdentifier.Boar:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/boar/preview.png");
            case EnemyIdentifier.Bat:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/bat/preview.png");
            case EnemyIdentifier.Rat:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/rat/rat_preview.png");
            case EnemyIdentifier.Scorpion:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/scorpion/scorpion_preview.png");
            case EnemyIdentifier.Olm:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/olm/olm_preview.png");
            case EnemyIdentifier.BabySpider:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/baby_spider/preview.png");
            case EnemyIdentifier.Spider:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/spider/spider_preview.png");

            // RARE
            case EnemyIdentifier.GrandBoar:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/grand_boar/grand_boar_preview.png");
            case EnemyIdentifier.Hare:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/hare/hare_preview.png");
            case EnemyIdentifier.Owl:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/owl/owl_preview.png");
            case EnemyIdentifier.Eagle:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/eagle/eagle_preview.png");
            case EnemyIdentifier.Wolf:
                return ResourceLoader.Load<Texture2D>("res://common/assets/enemies/wolf/preview.png");

            // Any identifier without a case above gets null, not a placeholder texture.
            default:
                return null;
        }
    }

    /// <summary>
    /// Every common enemy shows a name unlike its enum name, e.g. Snail shows as "Sluggy". Of the
    /// rare ones, Hare, Owl, Eagle and Wolf keep their plain names.
    /// </summary>
    public static string GetEnemyName(EnemyIdentifier enemyIdentifier)
    {
        switch(enemyIdentifier)
        {
            // COMMON
            case EnemyIdentifier.BabySnail:
                // Paired forms share a stem: Jr. Sluggy/Sluggy, Young/Elder Staglin, Kitsun/Mana
                // Kitsun and Baby/Crystal Spinner.
                return "Jr. Sluggy";
            case EnemyIdentifier.Snail:
                return "Sluggy";
            case EnemyIdentifier.Toad:
                return "Toadim";
            case EnemyIdentifier.Skunk:
                return "Skumky";
            case EnemyIdentifier.Fox:
                return "Kitsun";
            case EnemyIdentifier.WhiteFox:
                return "Mana Kitsun";
            case EnemyIdentifier.BabyDeer:
                return "Young Staglin";
            case EnemyIdentifier.Deer:
                return "Elder Staglin";
            case EnemyIdentifier.Boar:
                return "Swinco";
            case EnemyIdentifier.Bat:
                return "Cavbat";
            case EnemyIdentifier.Rat:
                return "Chomprat";
            case EnemyIdentifier.Scorpion:
                return "Scorp";
            case EnemyIdentifier.Olm:
                return "Blind Axol";
            case EnemyIdentifier.BabySpider:
                return "Baby Spinner";
            case EnemyIdentifier.Spider:
                return "Crystal Spinner";

            // RARE
            case EnemyIdentifier.GrandBoar:
                return "Badirusa";
            case EnemyIdentifier.Hare:
                return "Hare";
            case EnemyIdentifier.Owl:
                return "Owl";
            case EnemyIdentifier.Eagle:
                return "Eagle";
            case EnemyIdentifier.Wolf:
                return "Wolf";

            // Unmatched identifiers return string.Empty, not null, so a string.IsNullOrEmpty check
            // treats them as unnamed.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Each enemy has a hand-set offset. Every y is zero or negative, and x ranges from -12.5 for
    /// Skunk to 20 for Olm.
    /// </summary>
    public static Vector2 GetSpriteOffset(EnemyIdentifier enemyIdentifier)
    {
        switch(enemyIdentifier)
        {
            case EnemyIdentifier.BabySnail:
                return new(1f, 0f);
            case EnemyIdentifier.Snail:
                return new(1f, -0.5f);
            case EnemyIdentifier.Toad:
                return new(1f, -8.5f);
            case EnemyIdentifier.Skunk:
                return new(-12.5f, -15f);
            
            // Fox and WhiteFox fall through to one return and share an offset; -9f-3 evaluates to
            // -12, giving (-4, -12).
            case EnemyIdentifier.Fox:
            case EnemyIdentifier.WhiteFox:
                return new(-4f, -9f-3);
            case EnemyIdentifier.BabyDeer:
                // The int arithmetic -3-3-1 gives -7, and both ints convert to float, giving (-3,
                // -7).
                return new(-3, -3-3-1);
            case EnemyIdentifier.Deer:
                return new(3f, -22f);
            case EnemyIdentifier.Boar:
                return new(0.0f, -3.5f);
            case EnemyIdentifier.Bat:
                return new(-2f, 0f);
            case EnemyIdentifier.Rat:
                return new(-8f, -3f);
            case EnemyIdentifier.Scorpion:
                return new(2f, -1.5f);
            case EnemyIdentifier.Olm:
                return new(20f, -2.5f);
            case EnemyIdentifier.BabySpider:
                return new(-4f, -8f);
            case EnemyIdentifier.Spider:
                return new(-10f, -23.5f);
            case EnemyIdentifier.GrandBoar:
                return new(-12f, -18.5f);
            case EnemyIdentifier.Hare:
                return new(5f, -19.5f);
            case EnemyIdentifier.Owl:
                return new(0f, -6f);
            case EnemyIdentifier.Eagle:
                // new() is the zero vector, so Eagle has no offset, the same as the default.
                return new();
            case EnemyIdentifier.Wolf:
                return new(0, -9);
            // Unlisted identifiers also get (0, 0) rather than an error.
            default:
                return new();
        }
    }
}
