using UnityEngine;

/// <summary>
/// Has no behaviour; it may act only as a marker in the scene.
/// </summary>
public class IdentifyEnemy : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
