using UnityEngine;

/// <summary>
/// Trigger volume for a bomb: plays its sound on any contact and deals 1000 damage to objects
/// tagged enemy.
/// </summary>
public class bombHit : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter(Collider other)
    {

        //play bomb exploding sound
        gameObject.GetComponent<AudioSource>().Play();
        //apply damage on enemies exposed to blast

        if (other.gameObject.tag == "enemy")
        {
            // Objects tagged enemy must have EnemySoldierScript, otherwise this throws.
            other.gameObject.GetComponent<EnemySoldierScript>().setDamage(1000, other.transform.position);
        }
        

    }
}
