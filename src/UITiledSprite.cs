/*
 * Inherits everything from the sliced sprite and differs only by reporting its type as Tiled.
 */
using UnityEngine;

/// <summary>
/// Tiled sprites have a single texture that repeats an inner area to fill up the set dimensions.
/// </summary>
[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
    public override Type type { get { return Type.Tiled; } }
}
