/*
 * Decides whether a gate is open from its registered switches: each frame every activated
 * ReceptacleController adds one and every inactive one subtracts one. For example, two active out
 * of three gives 1, which unlocks with minumumToUnlock 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class GateController : MonoBehaviour {

    public bool isUnlocked;

    public List<ReceptacleController> switchesList;

    public int count;
    public int minumumToUnlock = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        int total = 0;
        foreach (ReceptacleController r in switchesList)
        {
            if (r.isActivated)
            {
                total++;
                
            }
            else
            {
                total--;
            }
        }

        if (total >= minumumToUnlock)
        {
            isUnlocked = true;
        }
        else
        {
            isUnlocked = false;
        }

        count = total;
	}
}
