using UnityEngine;

/// <summary>
/// The intro camera: cinematicPlaying is true from its Start until cinematicTime has run.
/// </summary>
public class StartCamera : MonoBehaviour {

	public static bool cinematicPlaying;

	public float cinematicTime = 5.0f;

	float timer;

	// Use this for initialization
	void Start () {
		cinematicPlaying = true;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		cinematicPlaying = timer < cinematicTime;
	}
}
