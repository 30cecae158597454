/*
 * Loops a spring-like hop: the object squashes along y while its rigidbody drifts, then jumps with
 * a sound while its scale eases back, and repeats. iTween oncomplete callbacks chain ScaleDown to
 * Jump and Jump back to ScaleDownAndTranslate.
 */
using UnityEngine;

public class ItweenJumpSpring : MonoBehaviour
{
    public Vector3 scaleDownAmount;
    public Vector3 scaleUpAmount;
    public Vector3 translateAmount;
    public Vector3 jumpAmount;
    public Vector3 fallAmount;

    public float jumpTime;
    public float fallTime;

    public float ScaleDownAndTranslateTime;

    private const int scaleSpeed = 2;

    private bool startScaleUp = false;
    private Vector3 targetScale;

    // Use this for initialization
    void Start()
    {
        ScaleDownAndTranslate();
        // Reading the scale after the tween is started still captures the original size, because
        // the squash waits out its 0.5 second delay first.
        targetScale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (startScaleUp)
        {
            // With deltaTime 0.02 the lerp factor is 0.04, closing 4% of the remaining gap to the
            // original scale each frame.
            transform.localScale = Vector3.Lerp(transform.localScale, targetScale, Time.deltaTime * scaleSpeed);
        }
    }

    //Call the functions from here to make the sequece accurate
    void ScaleDownAndTranslate()
    {
        ScaleDown();
        TranslateDown();
        startScaleUp = false;
    }

    void TranslateDown()
    {
        rigidbody.velocity = translateAmount;
    }

    void ScaleDown()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("y", scaleDownAmount.y, "delay", 0.5, "time", ScaleDownAndTranslateTime, "oncomplete", "Jump", "oncompletetarget", gameObject));
    }

    void Jump()
    {
        SoundManager.instance.PlaySFX(SFXType.JUMP, transform.position);
        iTween.MoveBy(gameObject, iTween.Hash("y", jumpAmount.y, "time", jumpTime, "easetype", iTween.EaseType.easeOutCirc, "oncomplete", "ScaleDownAndTranslate", "oncompletetarget", gameObject));
        startScaleUp = true;
    }
}
