using UnityEngine;

/// <summary>
/// Holds a civilians list but has no behaviour.
/// </summary>
public class civilianDie : MonoBehaviour {

    public GameObject[] civilians;
	// Use this for initialization
	void Start () {
		
	}

    void OnEnable()
    {

    }

    // Update is called once per frame
    void Update ()
    {
        
	}
}
