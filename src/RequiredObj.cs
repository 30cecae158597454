/*
 * Central list of GameObject names looked up at startup, so scripts share one spelling of each
 * scene object's name.
 */
using UnityEngine;

//Used for getting the game object by name at the Start()
public class RequiredObj : MonoBehaviour
{
    public const string Fader = "SceneFader";
    public const string UI = "HealthUI";
    public const string Obj = "3DGUIObjects";
    public const string Sound = "SoundsManager";
    public const string Goal = "Goal";
    public const string Player = "Player";
    public const string Data = "DataCollector";
}
