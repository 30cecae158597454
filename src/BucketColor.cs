using UnityEngine;

public class BucketColor : MonoBehaviour {
	
	
	public Color startingColor = Color.green;

	// Use this for initialization
	void Start () {
		// Sets only the starting tint. Nothing else in this class changes it.
		renderer.material.color = startingColor;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
