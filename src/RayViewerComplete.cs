using UnityEngine;
using UnityEngine.UI;

public class RayViewerComplete : MonoBehaviour {
	private Camera fpsCam;
	public float weaponRange=50f;

	// Use this for initialization
	void Start () {
		fpsCam=GetComponentInParent<Camera>();
	}
	

	// Update is called once per frame
	void Update () {
		Vector3 rayOrigin=fpsCam.ViewportToWorldPoint(new Vector3(0f,0f,0f));
		Debug.DrawRay(rayOrigin,fpsCam.transform.forward*weaponRange,Color.white);

	}
}
