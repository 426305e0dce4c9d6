/*
 * Shows a blood splat where an enemy was hit. Start hides the splat by setting its scale to zero.
 * spillBlood moves the splat under this object's grandparent, places it at the given transform and
 * lays it flat with a 90-degree X rotation. It then grows the splat to a random size over 2 to 4
 * seconds, and the indoor ranges are half the outdoor ones (0.2–0.4 against 0.4–0.8).
 */
using UnityEngine;

public class bloodSpillScript : MonoBehaviour {


    [SerializeField]
    public GameObject bloodSpill;
    public bool is_indoor_enemy;


	// Use this for initialization
	void Start () 
	{
        bloodSpill.transform.localScale = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

    public void spillBlood(Transform ObjectTrans)
    {
        if (ObjectTrans && bloodSpill)
        {
            // The splat leaves its current parent, so later movement of that parent no longer
            // carries it along.
            bloodSpill.transform.parent = transform.parent.parent;
            bloodSpill.transform.position = ObjectTrans.position;
            bloodSpill.transform.rotation = Quaternion.Euler(90, 0, 0);
            if (!is_indoor_enemy)
            {
                bloodSpill.GetComponent<tk2dSprite>().scale = new Vector3(.02f, .02f, .02f);

                Vector3 doneScaleSize = new Vector3(Random.Range(.4f, .8f), Random.Range(.4f, .8f), Random.Range(.4f, .8f));

                LeanTween.scale(bloodSpill, doneScaleSize, Random.Range(2f, 4f));
            }
            else
            {
                bloodSpill.GetComponent<tk2dSprite>().scale = new Vector3(.01f, .01f, .01f);

                Vector3 doneScaleSize = new Vector3(Random.Range(.2f, .4f), Random.Range(.2f, .4f), Random.Range(.2f, .4f));

                LeanTween.scale(bloodSpill, doneScaleSize, Random.Range(2f, 4f));
            }
        }
    }
}
