using UnityEngine;

/// <summary>
/// On "ShieldWeapon": a press of the shield button arms one absorb (IsCollidable); the absorb
/// controllers clear it when they absorb. absorbSuccess is kept by ShieldCheckCollisionFail.
/// </summary>
public class ActivateShield : MonoBehaviour {

	public bool absorbSuccess;
	public bool IsCollidable;

	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown(Tags.UseShield))
		{
			IsCollidable = true;
		}
	}
}
