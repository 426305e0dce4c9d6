using UnityEngine;

/// <summary>
/// Snaps to the train's position each frame, while the rotation eases toward the train's at a rate
/// set by speed.
/// </summary>
public class FollowTrain : MonoBehaviour {

    public GameObject Train;

    public float speed;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = Train.transform.position;
        transform.rotation = Quaternion.Lerp(transform.rotation, Train.transform.rotation, Time.deltaTime*speed);
	}
}
