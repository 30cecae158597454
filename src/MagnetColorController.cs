/*
 * Colors a magnet graphic by what its grandparent holds: red under an AttractAbsorbController,
 * blue under a RepelAbsorbController, a debug assert otherwise. Each frame it spins about its
 * forward axis at 100 degrees per second.
 */
using UnityEngine;

public class MagnetColorController : MonoBehaviour {
	
	public const int rotationSpeed = 100;

	// Use this for initialization
	void Start () {
	
		if(transform.parent.transform.parent.GetComponent<AttractAbsorbController>())
		{
			renderer.material.color = Color.red;
		}
		else if(transform.parent.transform.parent.GetComponent<RepelAbsorbController>())
		{
			renderer.material.color = Color.blue;
		}
		else
		{
			DebugUtility.Assert(DebugUtility.ComponentError("AbsorbController"), gameObject);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime);
	}
}
