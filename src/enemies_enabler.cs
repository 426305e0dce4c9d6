/*
 * Watches Constants.enable_enemies, which PrisonerBehaviour.Panic sets. The first time it becomes
 * true, this waits one second, activates each enemies entry one second apart, then clears the
 * flag. one_time prevents any repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemies_enabler : MonoBehaviour {

    public GameObject[] enemies;
    private bool one_time = true;
    
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Constants.enable_enemies && one_time)
        {
            one_time = false;
            StartCoroutine("enable_blockies");
        }
    }

    IEnumerator enable_blockies()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].SetActive(true);
            yield return new WaitForSeconds(1);
        }
        Constants.enable_enemies = false;

    }


}
