/*
 * Ends a level when the player enters the portal trigger. Each entry plays the portal sound, shows
 * the completion message and unlocks the next level, while the player move and the win particle
 * happen only once. Update counts time once the move has started. Past three seconds, it reports
 * the win for scene[nextLevel] and starts the loading-screen fade toward that same scene.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Collider))]
public class Goal : MonoBehaviour {
	public int nextLevel;

	GameObject player;
	MoveToPortal moveScript;

	bool hasMoved;
	public Transform WinParticle;

	float transitTimer;
	public float animationTime = 2;
	float timeLimitToTransit = 3;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		moveScript = player.GetComponent<MoveToPortal>();
		hasMoved = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(hasMoved)
		{
			transitTimer += Time.deltaTime;
		}

		// The timer only grows after hasMoved is set, so this fires about three seconds after the
		// move; resetting to zero while hasMoved stays true restarts the count.
		if(transitTimer > timeLimitToTransit)
		{
			TransitToNextLevel();
			transitTimer = 0;
		}
	}
		
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			SoundManager.instance.PlaySFX(SFXType.INTOPORTAL, this.transform.position);
			ItweenMoveTo();
	
			LevelManager.instance.PlayCompleteMessage();
			LevelManager.UnlockNextLevel();
		}
	}

	void ItweenMoveTo()
	{
		if(!hasMoved)
		{
			hasMoved = true;
			
			// The target is one unit along the parent's local right axis from the parent's
			// position.
			moveScript.Move(transform.parent.position + transform.parent.TransformDirection(Vector3.right));
			
			SpawnWinParticle();
		}
	}

	void TransitToNextLevel()
	{
		//Called when player reach the end
		WinLose.instance.WinLevel(WinLose.instance.scene[nextLevel]);
		
		LoadingScreenController.instance.nextLevelName = WinLose.instance.scene[nextLevel];
		LoadingScreenController.instance.FadeIn();
	}

	void SpawnWinParticle()
	{
		Vector3 offset = new Vector3(0,3,0);
		Instantiate(Resources.Load ("Prefabs/Particle/Feedback/WinParticle"), 
		            transform.position+offset, transform.rotation);
	}
}
