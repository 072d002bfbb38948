/*
 * Each frame sets the current skybox material's _Rotation to twice the elapsed game time.
 */
using UnityEngine;

public class RotateSkyBox : MonoBehaviour {
	void Update() {
		RenderSettings.skybox.SetFloat("_Rotation", Time.time * 2);
	}
}
