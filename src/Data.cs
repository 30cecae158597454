/*
 * Holds per-slot attempt counts and times in two parallel arrays of 13 entries.
 */
using UnityEngine;

public class Data {
    private const int max = 13;
    public int[] Attempts;
    public float[] TimeTaken;

    public Data() {
        Attempts = new int[max];
        TimeTaken = new float[max];
    }

    /// <summary>
    /// Copies element by element into fresh arrays, so later changes to rhs don't reach the copy;
    /// rhs arrays need at least 13 entries.
    /// </summary>
    public Data(Data rhs) {
        Attempts = new int[max];
        TimeTaken = new float[max];

        for(int i = 0; i < max; i++) {
            Attempts[i] = rhs.Attempts[i];
            TimeTaken[i] = rhs.TimeTaken[i];
        }
    }

    public void Reset() {
        for(int i = 0; i < max; i++)
        {
            Attempts[i] = 0;
            TimeTaken[i] = 0;
        }
    }
}
