/*
 * Runs an enemy soldier's lifecycle on top of EnemyScript. Spawning stops the fire sound and
 * re-enables the head hit area. Firing plays a sound and a squash-and-stretch gun recoil. Death
 * either swaps in a posed ragdoll copy or plays the blocky death, schedules blood on a recorded
 * bone, adds kill bonus and counts, and flags the enemy dead a second later. OnStartingFire must
 * run before OnGunFired, since it captures the scale the recoil returns to.
 */
using UnityEngine;

public class EnemySoldierScript : EnemyScript 
{

	public GameObject gunObject;

	/// <summary>
	/// Rest scale of the gun, captured in OnStartingFire and used as the recoil tween target.
	/// </summary>
	private Vector3 baseGunScale;

	public AudioSource fireSound;

	public AudioSource stepsSound;

	public GameObject HeadArea;

	public GameObject RagdollModel;

	public GameObject OriginalModel;

  public BlockyDeath blocky_death;
  /// <summary>
  /// Bone that blood spills from; set during death and read later by the delayed bloodSpill.
  /// </summary>
  Transform TransForBlood;

  bloodSpillScript spillScript;

	public void playStepSound()
	{
		Methods.playSound (this.stepsSound);
		
	}


	public void onSoldierSpawnSAD( EnemyDO pData)
	{
		fireSound.Stop();

		HeadArea.SetActive (true);

		this.onSpawn(pData,null);
	}

	public void onSoldierSpawnPAB( EnemyDO pData, Transform et)
	{
		fireSound.Stop();

		HeadArea.SetActive (true);

		this.onSpawn(pData, et);
	}

	public override void OnStartingFire()
	{
		stepsSound.Stop ();

		baseGunScale = this.gunObject.transform.localScale;

		if(this.animScript != null)
		{
			this.animScript.playAnim(ANIMSTATES.Infantry.FIRE);
		}
	}
		
	public override void OnGunFired()
	{
		base.OnGunFired ();
		
		Methods.playSound (fireSound);

		// Recoil squashes x and stretches y, e.g. base (1,1,1) becomes (0.7,1.3,1), then tweens
		// back to base over 0.3 seconds.
		gunObject.transform.localScale = new Vector3 (baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);

		LeanTween.scale (gunObject, baseGunScale, 0.3f);
	}

    public override void playDeathAnimation()
	{
		fireSound.Stop ();

		if(this.RagdollModel!=null)	//for future enemies which do not use blocky
		{

			AnimateRagdoll();

			base.playDeathAnimation ();
		}
		else  // For Clasic enemies
		{

            // Classic path finds the spine bone by name for the blood spill, keeping the last
            // match if several share it.
            Transform[] originalBones = OriginalModel.GetComponentsInChildren<Transform>();


            foreach (Transform bone in originalBones)
            {
                if (bone.name.Equals("Character1_Spine2"))
                {
                    TransForBlood = bone;
                }

            }
           
         


            Invoke("bloodSpill", 3.0f);

       

            Debug.Log("Enemy Die");

			blocky_death.AnimateDeath ();

           
		}

		HeadArea.SetActive (false);

		// Adds a random amount from Methods.getRandomNumber(5,7) to the kill bonus.
		Constants.killBonus += Methods.getRandomNumber(5,7);

		if(!isCivilian)
		{
			// Only non-civilians with a PrisonerBehaviour, or vehicles, count toward the soldier
			// kill tally.
			if(this.GetComponent<PrisonerBehaviour> () || isVehical)
			{
				Constants.kill_count_soldier++;

				// Mission part is empty in Survival, otherwise Selected_Level - 1, so level 4 logs
				// as Mission3.
				Constants.LogGAEvent(string.Format("{0}:Mission{1}:EnemyKilled{2}", Constants.LevelType, 
                    (Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()) ? string.Empty : (Constants.Selected_Level - 1).ToString()), 
                    Constants.kill_count_soldier));
			}
		}

		if(this.animScript != null)
		{
			this.animScript.getAnimator.applyRootMotion = true;
			this.animScript.playAnim(ANIMSTATES.Infantry.DEATH);
		}


		// IsDead is set one second later, after the death animation has started.
		Invoke ("DeclareDead", 1.0F);
	}

	void DeclareDead()
	{
		
		IsDead = true;

	}



    public void AnimateRagdoll()
    {
		Transform[] originalBones = OriginalModel.GetComponentsInChildren<Transform>();

        // Spawned with identity rotation; the rotation is copied from the original model below.
        GameObject ragdoll = Instantiate(RagdollModel, OriginalModel.transform.position, Quaternion.identity) as GameObject;
        ragdoll.transform.parent = OriginalModel.transform.parent;

        Transform[] ragdollBones = ragdoll.GetComponentsInChildren<Transform>();

	// Except on the listed level indices, the gun is moved to the grandparent and made a falling
	// physics body.
	if(Constants.Selected_Level-1 != 1 && Constants.Selected_Level-1 != 3 && Constants.Selected_Level-1 != 9 && gunObject)
	{gunObject.transform.parent = this.transform.parent.parent;
		if(gunObject.GetComponent<Rigidbody>())
		{
			gunObject.GetComponent<Rigidbody>().isKinematic =false;
			gunObject.GetComponent<Rigidbody>().useGravity=true;
		}
	}
		
		
        ragdoll.transform.position = OriginalModel.transform.position;
        ragdoll.transform.rotation = OriginalModel.transform.rotation;

        // Every same-named bone pair copies world position and rotation, so the ragdoll starts in
        // the soldier's current pose.
        foreach (Transform bone in originalBones)
        {
            foreach (Transform ragdollBone in ragdollBones)
            {
      
                if (bone.name.Equals(ragdollBone.name))
                {
                   
                    if(ragdollBone.name.Equals("spine_middle")|| ragdollBone.name.Equals("Bip_man5 Spine"))
                    {
                        TransForBlood = ragdollBone;
                    }

                    ragdollBone.position = bone.position;
                    ragdollBone.rotation = bone.rotation;
                   
                }
            }
        }

        OriginalModel.SetActive(false);

        spillScript = GetComponent<bloodSpillScript>();




        Invoke("bloodSpill", 3.0f);


        FindObjectOfType<MouseLook>().PerformRaycast(ragdoll);

        // Removes the whole soldier 80 seconds after the ragdoll appears.
        Invoke("TimedDestroy", 80.0f);



    }

    void bloodSpill()
    {
       
            // Fetched again here because the classic death path never sets spillScript.
            spillScript = GetComponent<bloodSpillScript>();
            spillScript.spillBlood(TransForBlood);

       
    }

    void TimedDestroy()
    {
        Destroy(gameObject);
    }
}
