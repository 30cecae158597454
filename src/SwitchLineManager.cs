/*
 * Animates the chain of line segments leading from a switch. SwitchLineController objects add
 * themselves to switchLineList in Awake, and Start sorts the list by index. BeginAnim tints the
 * lines green from first to last, and EndAnim tints them red from last to first, one every 0.05 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SwitchLineManager : MonoBehaviour {

    public ReceptacleController switchController;

    public Color ActivatedColor;
    public Color DeactivatedColor;

    public List<SwitchLineController> switchLineList;

    float t;

    /// <summary>
    /// A request made while a sweep plays is dropped, not queued, so only one sweep runs at a time.
    /// </summary>
    bool playing;


	// Use this for initialization
	void Start () {

        t = 0;
        playing = false;
        switchLineList.Sort(CompareListByIndex);
	}

    private static int CompareListByIndex(SwitchLineController i1, SwitchLineController i2)
    {
        return i1.index.CompareTo(i2.index);
    }


    IEnumerator ActivateLogic()
    {
        playing = true;


        // Make the lines go from left to right
        foreach (SwitchLineController line in switchLineList)
        {
           
            line.renderer.material.shader = Shader.Find("Particles/Additive");
            line.renderer.material.SetColor("_TintColor", Color.green);
            // With 10 lines a full sweep takes about 0.5 s.
            yield return new WaitForSeconds(.05f);



        }
        playing = false;
    }

    IEnumerator DeactivateLogic()
    {
        playing = true;

        //Make the lines go from right to left
        for (int i = switchLineList.Count - 1; i>= 0; i--)
        {
            switchLineList[i].renderer.material.shader = Shader.Find("Particles/Additive");
            switchLineList[i].renderer.material.SetColor("_TintColor", Color.red);
            yield return new WaitForSeconds(.05f);
        }
        playing = false;
    }


	// Update is called once per frame
	void Update () {

    }


    //Public Methods
    public void BeginAnim()
    {
        if (!playing)
        {
            StartCoroutine(ActivateLogic());
        }
    }



    //Public Methods
    public void EndAnim()
    {
        if (!playing)
        {
            StartCoroutine(DeactivateLogic());
        }
    }


}
