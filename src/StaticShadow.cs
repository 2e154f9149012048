/*
 * Sizes a shadow to another sprite's texture by writing its own texture's width property.
 */
using Godot;

public partial class StaticShadow : Sprite2D
{
    private static readonly StringName _widthPropertyName = new("width");

    public void AdjustToSprite(Texture2D spriteTexture)
    {
        if (spriteTexture == null)
            return;

        int width = spriteTexture.GetWidth();
        int height = spriteTexture.GetHeight();

        SetShadowWidth(width);
        // Moves the shadow half the texture height below the origin, so height 40 gives Y 20.
        SetPosition(new Vector2(0, Mathf.RoundToInt(height / 2f)));
    }

    public void SetShadowWidth(float newWidth) => GetTexture().Set(_widthPropertyName, newWidth);
}
