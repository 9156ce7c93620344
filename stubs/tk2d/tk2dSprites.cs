// Stand-in for 2D Toolkit's sprites (tk2dBaseSprite, tk2dSprite, tk2dClippedSprite) and sprite
// definitions: nothing is drawn; a sprite keeps its sprite name, color, scale and a size (the
// untrimmed size of its art, 100 x 100 unless the view sets it).
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;
    public Vector3 scale = new Vector3(1, 1, 1);
    public Vector2 size = new Vector2(100, 100);

    /// <summary>Shows the named sprite of the collection (every name is accepted).</summary>
    public bool SetSprite(string newSpriteName)
    {
        spriteName = newSpriteName;
        return true;
    }

    public tk2dSpriteDefinition GetCurrentSpriteDef()
    {
        return new tk2dSpriteDefinition(size);
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

/// <summary>A sprite drawn only inside ClipRect, in 0..1 units of the sprite (bottom-left to top-right).</summary>
public class tk2dClippedSprite : tk2dBaseSprite
{
    public Vector2 clipBottomLeft = new Vector2(0, 0);
    public Vector2 clipTopRight = new Vector2(1, 1);

    public Rect ClipRect
    {
        get { return new Rect(clipBottomLeft.x, clipBottomLeft.y, clipTopRight.x - clipBottomLeft.x, clipTopRight.y - clipBottomLeft.y); }
        set
        {
            clipBottomLeft = new Vector2(value.x, value.y);
            clipTopRight = new Vector2(value.x + value.width, value.y + value.height);
        }
    }
}

public class tk2dSpriteDefinition
{
    public Vector2 size;

    public tk2dSpriteDefinition(Vector2 size)
    {
        this.size = size;
    }

    /// <summary>The art's bounds, transparent padding included, centred on the sprite's origin.</summary>
    public Bounds GetUntrimmedBounds()
    {
        return new Bounds(Vector3.zero, new Vector3(size.x, size.y, 0));
    }
}
