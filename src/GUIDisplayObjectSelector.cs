/*
 * Shows a spinning copy of whatever object the player last absorbed, for a separate GUI camera. On
 * each "absorb power" message it destroys the previous copy, then picks a height and camera zoom
 * by the absorbed object's controller type or name. It loads that object's master prefab from
 * Resources, moves the copy to layer 10, and strips physics, particle emission, text and the
 * cylinder mesh so the copy only shows. Update turns the copy every frame, and Destroy3DGUI clears
 * it on demand.
 */
using UnityEngine;

public class GUIDisplayObjectSelector : MonoBehaviour {

	private const int rotationSpeed = 100; // Degrees per second
	public Vector3 newPos;
	public GameObject absorbedObject;
	public GameObject displayedObj;

	void Start()
	{
		// Later code changes only y of newPos, so every copy keeps the x and z this object had at
		// Start.
		newPos = transform.position;
		Messenger.AddListener<GameObject>("absorb power", OnAbsorbPower);
	}

	void Update() {

        // Rotates the selected arrow in the 3D GUI
        if (displayedObj) {
            // Multiplying by Time.deltaTime makes the turn rate independent of frame rate: at 60
            // fps each frame turns about 1.67 degrees.
            displayedObj.transform.Rotate(Vector3.up, Time.deltaTime * rotationSpeed);
        }
	}

	void OnAbsorbPower(GameObject obj)
	{
		// A null obj still removes the old copy, which leaves the display empty.
		if(displayedObj)
		{
			Destroy(displayedObj);
		}

		if (obj)
		{
			absorbedObject = obj;
			if (absorbedObject.GetComponent<AttractAbsorbController>())
			{
				newPos.y = -4.5f;
				transform.FindChild("3DGUICamera").camera.orthographicSize = 2.1f;
			}
			else if (absorbedObject.GetComponent<RepelAbsorbController>())
			{
				newPos.y = -4.5f;
				transform.FindChild("3DGUICamera").camera.orthographicSize = 2.1f;
			}
			else if (absorbedObject.GetComponent<SwapAbsorbController>())
			{
				newPos.y = -5f;
				transform.FindChild("3DGUICamera").camera.orthographicSize = 2f;
			}
			else if (absorbedObject.GetComponent<AbsorbableShoot>())
			{
				newPos.y = -6f;
				transform.FindChild("3DGUICamera").camera.orthographicSize = 2f;
			}
			else if (absorbedObject.name.Replace("(Clone)", string.Empty) == "Jump")
			{
				// This name check comes after the component checks, so an object with one of those
				// controllers never reaches it; "Jump(Clone)" matches as well as "Jump".
				newPos.y = -3.9f;
				transform.FindChild("3DGUICamera").camera.orthographicSize = 1.5f;
			}
			else
			{
				newPos.y = -2.9f;
				transform.FindChild("3DGUICamera").camera.orthographicSize = 1f;
			}

			// Unity appends "(Clone)" to instantiated objects, so stripping it turns "Jump(Clone)"
			// back into "Jump", the prefab's name under the Master folder.
			string prefabName = absorbedObject.name.Replace("(Clone)", string.Empty);

			displayedObj = Instantiate(Resources.Load("Prefabs/Objects/Absorbable Objects/Master/" + prefabName, typeof(GameObject)), newPos, transform.rotation) as GameObject;
			// Layer 10 goes on the copy and on all its children, inactive ones included.
			SetLayerRecursively(displayedObj, 10);

			//Modification for no physics on GUI objects
			if (displayedObj.rigidbody)
			{
				// A kinematic body is not moved by gravity or collisions, so the copy stays where
				// it is being spun.
				displayedObj.rigidbody.isKinematic = true;
			}
			Transform newJump = displayedObj.transform.FindChild("Jump");
			if (newJump)
			{
				
				if (newJump.rigidbody)
				{
					newJump.rigidbody.isKinematic = true;
				}

                Transform newJumpParticleAura = newJump.transform.FindChild("ParticleAura");

                if (newJumpParticleAura)
                {
                    newJumpParticleAura.particleSystem.enableEmission = false;
                }

			}

			Transform newText = displayedObj.transform.FindChild("Text");
			if (newText)
			{
				if (newText.GetComponent<UnityEngine.UI.Text>())
				{
					newText.GetComponent<UnityEngine.UI.Text>().enabled = false;
				}

				if (newText.GetComponent<TextMesh>())
				{
					newText.GetComponent<TextMesh>().text = " ";
				}
			}

            Transform newCylinder = displayedObj.transform.FindChild("Cylinder");

            if (newCylinder)
            {
                newCylinder.renderer.enabled = false;
            }

			Transform newParticleAura = displayedObj.transform.FindChild("ParticleAura");

			if (newParticleAura)
			{
				newParticleAura.particleSystem.enableEmission = false;
			}
		}
	}

	public static void SetLayerRecursively(GameObject go, int layerNumber)
	{
		// Passing true includes inactive children, and the result also holds go's own Transform,
		// so the root object gets the layer too.
		foreach (Transform trans in go.GetComponentsInChildren<Transform>(true))
		{
			trans.gameObject.layer = layerNumber;
		}
	}

	// This method destroys current object so the text won't show in other active scene
	public void Destroy3DGUI()
	{
		// Does nothing when no copy is shown.
		if (displayedObj)
		{
			Destroy(displayedObj);
		}
	}
}
