/*
 * Rotates the object about z at speed degrees per second, scaled by Time.deltaTime.
 */
using UnityEngine;
using System.Collections;

public class Shine : MonoBehaviour {
    public int speed;
    void Start () {
        StartCoroutine(shine());
    }
    IEnumerator shine(){
        while(true){
            transform.Rotate(new Vector3 (0, 0, speed * Time.deltaTime));
            yield return null;
        }
    }
}
