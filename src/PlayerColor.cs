using UnityEngine;

/// <summary>
/// The colour name the Player holds, "blank" until a power or an orb gives one.
/// </summary>
public class PlayerColor : MonoBehaviour {

	public string currentColor = "blank";
}
