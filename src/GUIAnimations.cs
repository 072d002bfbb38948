/*
 * Every time the object is enabled, picks a tween by the GameObject's name. It snaps the scale,
 * and the rotation for Board, to a start value, then hands iTween the target, speed, easing and
 * loop type. Objects with names not listed get no animation. Because this runs in OnEnable,
 * reactivating a panel replays its intro.
 */
using UnityEngine;

public class GUIAnimations : MonoBehaviour {
	/// <summary>
	/// Overwritten by each named case before use.
	/// </summary>
	public float speed;
	private Vector3 scaleFrom;
	private Vector3 scaleTo;
	private Vector3 rotateFrom;
	private Vector3 rotateTo;
	
	void OnEnable(){
		// Matching is exact and case-sensitive on the object's name, so renaming an object in the
		// scene drops its animation.
		switch(gameObject.name){
			case "bg":
				scaleFrom = new Vector3 (0.5f,0.5f,0.5f);
				scaleTo = new Vector3 (0.65f,0.65f,0.65f);
				speed = 1f;

				// Setting the start scale first makes the tween always run from 0.5 to 0.65, not
				// from wherever an earlier tween stopped.
				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "easetype", "Spring"));
				break;

			case "Start":
				scaleFrom = new Vector3 (0.95f,0.95f,0.95f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 0.1f;

				gameObject.transform.localScale = scaleFrom;
				// pingpong loops the 0.95 to 1 scale without end, a slow pulse at speed 0.1.
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "looptype", "pingpong", "easetype", "easeInOutQuad"));
				break;

			case "Settings":
				scaleFrom = new Vector3 (0.95f,0.95f,0.95f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 0.1f;

				gameObject.transform.localScale = scaleFrom;
				// Same pulse as Start, but with spring easing.
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed",speed, "looptype", "pingpong", "easetype", "Spring"));
				break;

			case "Board":
				scaleFrom = new Vector3 (0.2f,0.2f,0.2f);
				scaleTo = new Vector3 (0.9f,0.9f,0.9f);
				rotateFrom = new Vector3 (0f,0f,180f);
				rotateTo = new Vector3 (0f,0f,0f);
				speed = 4f;

				// Board starts rotated 180 degrees at scale 0.2, then grows to 0.9 while turning
				// back to 0; the rotation uses a literal speed of 300, not the speed field.
				gameObject.transform.localRotation = Quaternion.Euler(rotateFrom);
				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed",speed, "easetype", "Spring"));
				iTween.RotateTo(gameObject, iTween.Hash("rotation",rotateTo , "speed",300f, "easetype", "linear"));
				break;

			case "SelectButton":
				// x and y scale differently, 0.85 to 0.9 and 0.75 to 0.8.
				scaleFrom = new Vector3 (0.85f,0.75f,1f);
				scaleTo = new Vector3 (0.9f,0.8f,1f);
				speed = 0.5f;

				gameObject.transform.localScale = scaleFrom;
				// looptype none plays the tween once per enable.
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo,"speed", speed, "looptype", "none", "easetype", "easeInOutQuad"));
				break;

			case "BackButton":
				scaleFrom = new Vector3 (0.95f,0.95f,0.95f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 0.5f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "looptype", "none", "easetype", "easeInOutQuad"));
				break;

			case "BlackBg":
				scaleFrom = new Vector3 (0.95f,0.95f,0.95f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 1f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "easetype", "Spring"));
				break;

			// The four level lists share one 0.95 to 1 ease at speed 0.5; change all four together
			// to keep them matching.
			case "Env1LevelList":
				scaleFrom = new Vector3 (0.95f,0.95f,0.95f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 0.5f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "looptype", "none", "easetype", "easeInOutQuad"));
				break;

			case "Env2LevelList":
				scaleFrom = new Vector3 (0.95f,0.95f,0.95f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 0.5f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "looptype", "none", "easetype", "easeInOutQuad"));
				break;

			case "Env3LevelList":
				scaleFrom = new Vector3 (0.95f,0.95f,0.95f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 0.5f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed , "looptype", "none", "easetype", "easeInOutQuad"));
				break;

			case "Env4LevelList":
				scaleFrom = new Vector3 (0.95f,0.95f,0.95f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 0.5f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "looptype", "none", "easetype", "easeInOutQuad"));
				break;

			case "Details":
				// Details starts a little smaller, at 0.9, than the level lists.
				scaleFrom = new Vector3 (0.9f,0.9f,0.9f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 0.5f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "looptype", "none", "easetype", "easeInOutQuad"));
				break;

			// Continuebg, WatchVideo and InstallApp each pop from 0.9 to 1 with spring easing at
			// speed 1.
			case "Continuebg":
				scaleFrom = new Vector3 (0.9f,0.9f,0.9f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 1f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "easetype", "Spring"));
				break;

			case "WatchVideo":
				scaleFrom = new Vector3 (0.9f,0.9f,0.9f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 1f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "easetype", "Spring"));
				break;
			
			case "InstallApp":
				scaleFrom = new Vector3 (0.9f,0.9f,0.9f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 1f;

				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "easetype", "Spring"));
				break;

			// Popup, PopupImage and PressButton start at 0.85, giving a larger spring pop to 1.
			case "Popup":
				scaleFrom = new Vector3 (0.85f,0.85f,0.85f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 1f;
				
				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "easetype", "Spring"));
				break;

			case "PopupImage":
				scaleFrom = new Vector3 (0.85f,0.85f,0.85f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 1f;
				
				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "easetype", "Spring"));
				break;

			case "PressButton":
				scaleFrom = new Vector3 (0.85f,0.85f,0.85f);
				scaleTo = new Vector3 (1f,1f,1f);
				speed = 1f;
				
				gameObject.transform.localScale = scaleFrom;
				iTween.ScaleTo(gameObject, iTween.Hash("scale", scaleTo, "speed", speed, "easetype", "Spring"));
				break;

		}

	}
}
