/*
 * Shows an info box when the player is within minDist and behind the object's forward axis, and
 * hides it otherwise, by driving the Shown bool on every child Animator. The show field makes each
 * appear or hide act only once per change, with a sound; the appear sound is skipped during a
 * cinematic. The first child panel starts inactive and is activated on the first appearance, then
 * left active. UpdateText picks the gamepad or the plain text by whether any joystick names are
 * reported.
 */
using UnityEngine;

public class ShowUI : MonoBehaviour {

	public float minDist;

	public Animator[] children;
	GameObject player;

	public bool show;

	public GameObject textObj;
	public string xboxForm;
	public string normalForm;

	string[] joystick;
	bool showPanel;


	// Use this for initialization
	void Start () {
		children = GetComponentsInChildren<Animator>();
		player = GameObject.Find("Player");

		if(player == null)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("Player"), this.gameObject);
		}

		for(int i = 0;i < children.Length;++i)
		{
			children[i].SetBool("Shown",show);
		}

		joystick = Input.GetJoystickNames();

		UpdateText();

		transform.GetChild(0).gameObject.SetActive(showPanel);
	}
	
	// Update is called once per frame
	void Update () {

		// The cache is refreshed before UpdateText, so the text follows a pad being plugged in or
		// removed and is rewritten only when the count changes.
		if(Input.GetJoystickNames().Length != joystick.Length)
		{
			joystick = Input.GetJoystickNames();
			UpdateText();
		}

		Vector3 diffVect = player.transform.position - transform.position;

		// A negative dot product means the player lies on the side opposite transform.forward.
		if(Vector3.Dot((player.transform.position - transform.position).normalized,transform.forward) < 0.0f
		   && diffVect.magnitude < minDist)
		{
			if(show)
				return;

			if(!StartCamera.cinematicPlaying)
				SoundManager.instance.PlaySFX(SFXType.INFOBOXAPPEAR,this.transform.position);

			if(!showPanel)
			{
				showPanel = true;
				transform.GetChild(0).gameObject.SetActive(showPanel);
			}

			show = true;
			for(int i = 0;i < children.Length;++i)
			{
				children[i].SetBool("Shown",true);
			}

		}
		else
		{
			if(!show)
				return;

			SoundManager.instance.PlaySFX(SFXType.INFOBOXDISAPPEAR,this.transform.position);
			
			show = false;
			for(int i = 0;i < children.Length;++i)
			{
				children[i].SetBool("Shown",false);
			}
		}
	}

	void UpdateText()
	{
		if(joystick.Length > 0)
		{
			textObj.GetComponent<UnityEngine.UI.Text>().text = xboxForm;
		}
		else
		{
			textObj.GetComponent<UnityEngine.UI.Text>().text = normalForm;
		}
	}
}
