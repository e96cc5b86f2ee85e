/*
 * Destroys the object it is attached to seven seconds after it starts.
 */
using UnityEngine;
using System.Collections;
public class SelfDistroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine (Wait());
	}
	IEnumerator Wait() {
		yield return new WaitForSeconds(7);
		Destroy (this.gameObject);
	}
}
