/*
 * Animates an object chosen by its GameObject name. Most listed names spin about Y at 20, 25 or 30
 * degrees per second. The two parachute names start a coroutine that ping-pongs one position axis,
 * and any other name spins about Z at 1000 degrees per second.
 */
using UnityEngine;
using System.Collections;

public class RotateObject : MonoBehaviour {


	void Start () {
	
	}

	void Update () {

		if (gameObject.name == "Table") {
			transform.Rotate (new Vector3 (0, Time.deltaTime * 20, 0));
		} else if (gameObject.name == "Arm01") {
						transform.Rotate (new Vector3 (0, Time.deltaTime * 20, 0));
				} else if (gameObject.name == "Arm02") {
						transform.Rotate (new Vector3 (0, Time.deltaTime * 20, 0));
				} else if (gameObject.name == "Rotate") {
						transform.Rotate (new Vector3 (0, Time.deltaTime * 20, 0));
				} else if (gameObject.name == "Parachute") {
			// A new coroutine starts every frame, and each sets the position once after a 0.01
			// second wait, so together they give continuous motion.
			StartCoroutine(MoveFrontBack());
				} else if (gameObject.name == "Parachuterl") {
			StartCoroutine(MoveFrontBack());
		} else if (gameObject.name == "ShelfDoor") {
			transform.Rotate (new Vector3 (0, Time.deltaTime * 30, 0));
		} else if (gameObject.name == "CircularPlatform01") {
			transform.Rotate (new Vector3 (0, Time.deltaTime * 20, 0));
		} else if (gameObject.name == "Rotate1") {
			transform.Rotate (new Vector3 (0, Time.deltaTime * 25, 0));
		} else if (gameObject.name == "RotateCylinder") {
			transform.Rotate (new Vector3 (0, Time.deltaTime * 25, 0));
		} else if (gameObject.name == "Rotate2") {
			transform.Rotate (new Vector3 (0, Time.deltaTime * 25, 0));
		} else {

			transform.Rotate(new Vector3(0,0,Time.deltaTime*1000));
		}
	
	}

	IEnumerator MoveFrontBack()
		{
		
		yield return new WaitForSeconds(0.01f);
		
		if (this.gameObject.name == "Vehicle") {
			transform.position = new Vector3 (Mathf.PingPong (Time.time*5, -80f), transform.position.y, transform.position.z);
		}
		if (this.gameObject.name == "Parachute") {
			// PingPong(Time.time*5, 10) rises from 0 to 10 and falls back at 5 units per second:
			// at Time.time 1 the height is 5 rising, and at 3 it is 5 again, falling.
			transform.position = new Vector3 (transform.position.x, Mathf.PingPong (Time.time*5, 10f), transform.position.z);
			
		}
		if (this.gameObject.name == "Parachuterl") {
			transform.position = new Vector3 (transform.position.x, transform.position.y, Mathf.PingPong (Time.time*5, 30f));
			

		}

	}

}
