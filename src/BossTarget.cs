/*
 * Marks a boss on the HUD and plays a one-time "Eliminated" effect when that boss dies. Start
 * moves this object's parent under the HUD items, and Update checks the linked EnemyScript each
 * frame. Once the enemy is dead, Update shows the Eliminated child and calls Animate.
 */
using UnityEngine;

public class BossTarget : MonoBehaviour {

    public EnemyScript Enemy;

    private Transform Eliminated;

    private bool hasAnimated;

	// Use this for initialization
	void Start ()
    {
        GetComponent<tk2dSprite>().scale = new Vector3(0.8f, 0.8f, 0.8f);
        transform.parent.parent = FindObjectOfType<HudScript>().hudItems.transform;

        Eliminated = transform.FindChild("Eliminated");
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Enemy && Eliminated)
        {
            if (Enemy.IsDead)
            {
                Eliminated.gameObject.SetActive(true);
                Animate();
            }
        }
	}

    void Animate()
    {
        if(!hasAnimated)
        {
            // hasAnimated stays true from here on, so the ping-pong scale tween starts only once
            // even though Update keeps calling Animate.
            hasAnimated = !hasAnimated;
            LeanTween.scale(Eliminated.gameObject, Vector3.one * 2, 0.5f).setLoopPingPong().setRepeat(2);
            return;
        }
        
    }
}
