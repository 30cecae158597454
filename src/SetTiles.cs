/*
 * Sets texture repeats once at start; TileX 2 and TileY 3 repeat the main texture twice across and
 * three times down.
 */
using UnityEngine;
//This script allows the texture to be tiled certain amount in X and Y.
public class SetTiles : MonoBehaviour
{
    public int TileX = 1;
    public int TileY = 1;
    // Use this for initialization
    void Start()
    {
        renderer.material.mainTextureScale = new Vector2(TileX, TileY);
    }
}
