/*
 * Tilts this object every frame to follow the pointer's position on screen.
 */
using UnityEngine;

public class CircularMotion : MonoBehaviour {

	private float angle;
	private float speed = Mathf.PI/2.5f;
	private float radius = 5f;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 cam = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		// A Lerp with t = 1 returns its second argument, so the rotation is (y + 5, x + 5, 0)
		// degrees; viewport values of 0..1 give 5..6 degrees.
		transform.localEulerAngles = Vector3.Lerp(cam,new Vector3( cam.y + 5, cam.x + 5, 0), 1f );
	}
}
