/*
 * Holds a maximum health value that can be set in the inspector.
 */
using UnityEngine;

public class Health : MonoBehaviour {
	public float MaxHealth;
}
