/*
 * Fires the Animator's "Shine" trigger forever, waiting a random 4 to 10 seconds before each one.
 */
using UnityEngine;
using System.Collections;

public class ShineRandom : MonoBehaviour {
    void Start () {
        StartCoroutine(RandomShine());
    }
    IEnumerator RandomShine(){
        while(true){
            yield return new WaitForSeconds(Random.Range(4f,10f));
            GetComponent<Animator>().SetTrigger("Shine");
        }
    }
}
