/*
 * Hides the attached Image on start, then loops forever flashing it white for 0.05 seconds after
 * each random wait of 1 to 5 whole seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class BlinkEyes : MonoBehaviour {

    Image image;
	// Use this for initialization
	void Start () {
        image = GetComponent<Image>();
        image.color = Color.clear;
        StartCoroutine(Blink());
	}

    IEnumerator Blink()
    {
        while (true)
        {
            int time = Random.Range(1,6);
            yield return new WaitForSeconds(time);
            image.color = Color.white;

            yield return new WaitForSeconds(0.05f);
            image.color = Color.clear;
        }
    }
}
