/*
 * Collects shared string constants for tags and input names plus one controller threshold, so
 * scripts compare against a single spelling; AbsorbController checks shield on trigger, and
 * PlayerMessenger reads UsePower and XboxSen for its input.
 */
using UnityEngine;

//BIG NOTE - The values after assigning tags are not the unique ID and values shown in the Edit - Project Settings - Tags manager. These are different values and unique identifiers.


public class Tags : MonoBehaviour
{
    //Main objects
    public const string player = "Player"; //Tag name for player object. We need this to detect player collision
    public const string mainCamera = "MainCamera"; //Tag name for camera object. Used from camera bounding
    public const string aiObject = "AIObject"; //Tag name for any simple object the camera looks for..Example: hitObject... Used in ETC camera
    public const string character = "Character"; //General tag for characters (NPC and PC)
    public const string shield = "Shield"; //TAG FOR SHIELD HIERARCHY
    public const string playerBullet = "playerBullet";
    public const string enemy = "Enemy";
    public const string attractable = "Attractable";
    public const string explosion = "Explosion";
    public const string absorbable = "Absorbable"; //Our absorbable items: Glass, Bullet or Laser
    public const string gameLogicPlane = "GameLogicPlane"; //Logic Plane, it's the color changer
    public const string colorPlatform = "ColorPlatform"; //Platform colors are associated with
    public const string editorOnly = "EditorOnly"; //Specifies an editor only gameObject, used in buildPipeline script to determine what to load when in editor mode
    public const string groundWall = "GroundWall"; //Collision world for the ground wall

    public const string gridWall = "GridWall"; //Collision world for the grid wall

    public const string switchLine = "SwitchLine"; //Switch wall line
    public const string door = "Door"; //Door 
    public const string spark = "Spark"; //To be spawned by logic plane,,,short lived object 
    public const string aiObjectClone = "AIObjectClone";
    public const string respawnParticle = "RespawnParticle";
    /// <summary>
    /// Input name rather than a tag: PlayerMessenger passes it to both Input.GetButton and
    /// Input.GetAxis, so the same name covers a button and a trigger axis.
    /// </summary>
    public const string UsePower = "Fire1";
    /// <summary>
    /// Shares its text with the shield constant above.
    /// </summary>
    public const string UseShield = "Shield";
    public const string canAbsorbShield = "CanAbsorbShield";
    /// <summary>
    /// Axis threshold: PlayerMessenger treats a UsePower axis reading above 0.1 as pressed and 0.1
    /// or below as released, so 0.05 counts as released.
    /// </summary>
    public const float XboxSen = 0.1f;
}
