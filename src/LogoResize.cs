using UnityEngine;

public class LogoResize : MonoBehaviour {

	public float size = 0.5f;
	// Use this for initialization
	void Start () {
		
		UISprite s = GetComponent<UISprite>();

		Vector3 newScale = s.transform.localScale;
		// Only x and y are scaled; z is left as authored, so size 0.5 halves a 200x100 sprite to
		// 100x50.
		newScale.x *= size;
		newScale.y *= size;

		s.transform.localScale = newScale;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
