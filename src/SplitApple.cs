/*
 * On each apple: the first time the arrow hits it, marks that an apple was hit ("isAppleGotGit")
 * and counts the level's apples left ("SplitApple") down by one.
 */
using UnityEngine;

public class SplitApple : MonoBehaviour {
	bool isSplit;

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.name == "Arrow(Clone)" && !isSplit) {
			isSplit = true;
			PlayerPrefs.SetInt ("isAppleGotGit", 1);
			PlayerPrefs.SetInt ("SplitApple", PlayerPrefs.GetInt ("SplitApple") - 1);
		}
	}
}
