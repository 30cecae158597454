using UnityEngine;

/// <summary>
/// One segment of a switch line; it adds itself to the parent's manager during Awake so the list is
/// full before the manager sorts it in Start.
/// </summary>
public class SwitchLineController : MonoBehaviour {

    public SwitchLineManager switchLineManager;

    public int index;

  
	// Use this for initialization
    void Awake()
    {
        //Disable any automatic physics collisions
        MeshCollider meshCollider = GetComponent<MeshCollider>();
        
        if (meshCollider != null)
        {
            meshCollider.enabled = false;
        }

        //Grab the line manager script
        switchLineManager = transform.parent.GetComponent<SwitchLineManager>();
        
        // The assert does not stop execution; a missing manager still fails on the next line.
        if(!switchLineManager)
        {
            DebugUtility.Assert( DebugUtility.ComponentError("SwitchLineManager") , gameObject ); 
        }
        
        switchLineManager.switchLineList.Add(this);
        
    }
	void Start () {

       

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
