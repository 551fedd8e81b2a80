/*
 * Shows a text message by enabling the Animator and setting its "show" bool, and tapping the
 * message clears that bool; the checks avoid setting values that are already set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Snackbox : MonoBehaviour {
	public void ShowMessage(string text){
		transform.Find("Text").GetComponent<Text>().text = text;
		if(!GetComponent<Animator>().enabled) GetComponent<Animator>().enabled = true;
		if(!GetComponent<Animator>().GetBool("show")) GetComponent<Animator>().SetBool("show", true);
	}
	public void onClickMessage(){
		if(GetComponent<Animator>().GetBool("show")) GetComponent<Animator>().SetBool("show", false);
	}
}
