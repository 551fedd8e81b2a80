/*
 * Sets the sibling Text from Localizator, once at Start when key is non-empty, or again whenever
 * setKey is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour {

	public string key;
	
	private void Start()
	{
		if (!key.Equals(string.Empty))
        {
            GetComponent<Text>().text = Localizator.GetTextValue(key);
        }
			
	}

    public void setKey(string key)
    {
		GetComponent<Text>().text = Localizator.GetTextValue(key);
    }

}
