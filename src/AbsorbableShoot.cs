using UnityEngine;

/// <summary>
/// Marks an absorbable object of the shoot kind; GUIDisplayObjectSelector sizes its display by it.
/// </summary>
public class AbsorbableShoot : MonoBehaviour {
}
