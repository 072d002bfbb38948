/*
 * Casts the aim ray from the camera forward over weaponRange every frame, as RayViewerComplete
 * draws it, and tells in rayValue whether it hits an apple (apples carry the tag "Player").
 */
using UnityEngine;

public class RaycastShootComplete : MonoBehaviour {
	private Camera fpsCam;
	public float weaponRange = 50f;
	public bool rayValue;

	void Start () {
		fpsCam = GetComponentInParent<Camera> ();
	}

	void Update () {
		Vector3 rayOrigin = fpsCam.ViewportToWorldPoint (new Vector3 (0f, 0f, 0f));
		RaycastHit hit;
		rayValue = Physics.Raycast (rayOrigin, fpsCam.transform.forward, out hit, weaponRange) && hit.collider.tag == "Player";
	}
}
