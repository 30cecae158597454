/*
 * Sets the material alpha once at start.
 */
using UnityEngine;

public class ReduceAlpha : MonoBehaviour
{
    public float targetAlpha;
    // Use this for initialization
    void Start()
    {
        // Color is a struct, so the edited copy must be assigned back.
        Color color = renderer.material.color;
        color.a = targetAlpha;
        gameObject.renderer.material.color = color;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
