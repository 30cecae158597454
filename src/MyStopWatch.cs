/*
 * Counts elapsed time up toward max, every frame when autoUpdate is set or whenever Run is called;
 * IsUp reports once max is reached.
 */
using UnityEngine;

public class MyStopWatch : MonoBehaviour
{
    public float max;
    float current;

    public bool autoUpdate;

    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {
        if (autoUpdate)
        {
            Run();
        }
    }
    public bool IsUp()
    {
        return current >= max;
    }

    /// <summary>
    /// Only the elapsed time is cleared; max keeps its value.
    /// </summary>
    public void Reset()
    {
        current = 0;
    }

    public void SetTimer(float time)
    {
        max = time;
    }

    public void Run()
    {
        current += Time.deltaTime;
    }

    public float GetMax()
    {
        return max;
    }
}
