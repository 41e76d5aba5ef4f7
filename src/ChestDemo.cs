/*
 * Loops a chest's animator forever: open trigger, two seconds, close trigger, two seconds, repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChestDemo : MonoBehaviour {

	public Animator chestAnim;

	void Awake () {
		chestAnim = GetComponent<Animator>();
		StartCoroutine(OpenCloseChest());
	}
	
	IEnumerator OpenCloseChest () {
		chestAnim.SetTrigger ("open");
		yield return new WaitForSeconds (2);
		chestAnim.SetTrigger ("close");
		yield return new WaitForSeconds (2);
		// Starts a fresh copy of the coroutine so the cycle never ends.
		StartCoroutine (OpenCloseChest ());
	}
}
