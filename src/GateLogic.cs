/*
 * Slides a gate by dirDown when its GateController unlocks and by dirUp when it locks again. Each
 * move sets its own flag, and only the opposite move's iTween completion clears it. So moves
 * alternate, and a change during a move waits until that move ends. translatedUp starts true so a
 * locked gate does not rise at start.
 */
using UnityEngine;

public class GateLogic : MonoBehaviour {
    GateController gc;

    public float animationTime;

    public Vector3 dirDown;
    public Vector3 dirUp;

    bool translatedDown;
    bool translatedUp;

	// Use this for initialization
	void Start () {

        gc = GetComponent<GateController>();

        translatedDown = false;
        translatedUp = true;


	}
	
    void TranslateUp(Vector3 dir)
    {
        iTween.MoveBy(gameObject, iTween.Hash("x", dir.x, "y", dir.y, "z", dir.z, "time", animationTime, "easetype", iTween.EaseType.easeOutQuad, 
            "oncomplete", "EnableTranslateDownCheck", "oncompletetarget", gameObject));
    }

    void TranslateDown(Vector3 dir)
    {

        iTween.MoveBy(gameObject, iTween.Hash("x", dir.x, "y", dir.y, "z", dir.z, "time", animationTime, "easetype", iTween.EaseType.easeOutQuad, 
            "oncomplete", "EnableTranslateUpCheck", "oncompletetarget", gameObject));
    }

    void EnableTranslateDownCheck()
    {
        translatedDown = false;
    }


    void EnableTranslateUpCheck()
    {
        translatedUp = false;
    }


	// Update is called once per frame
	void Update () {


        if (gc.isUnlocked && !translatedDown)
        {
            TranslateDown(dirDown);
            translatedDown = true;
        }

        if (!gc.isUnlocked && !translatedUp)
        {
            TranslateUp(dirUp);
            translatedUp = true;
        }
	}
}
