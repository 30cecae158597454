/*
 * Sinks a pressure plate by dirDown while its ReceptacleController is activated and raises it by
 * dirUp when released. Each move's flag is cleared only by the opposite move's iTween completion,
 * so moves alternate and a change during a move waits until that move ends. translatedUp starts
 * true so an idle plate does not rise at start.
 */
using UnityEngine;

public class PressurePlateSink : MonoBehaviour {


    public float animationTime;
    
    public Vector3 dirDown;
    public Vector3 dirUp;

    bool translatedDown;
    bool translatedUp;

    ReceptacleController rc;

	// Use this for initialization
	void Start () {

        rc = GetComponent<ReceptacleController>();

        translatedDown = false;
        translatedUp = true;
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
    void Update()
    {


        if (rc.isActivated && !translatedDown)
        {
            TranslateDown(dirDown);
            translatedDown = true;
        }

        if (!rc.isActivated && !translatedUp)
        {
            TranslateUp(dirUp);
            translatedUp = true;
        }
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
}
