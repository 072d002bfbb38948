using UnityEngine;
using UnityEngine.UI;

public class MoveCamera : MonoBehaviour {
	Vector3 prevMousePosition;

	//rotation in regard to x y,
	private float rotationY = 0.0f;
	private float rotationX = 0.0f;


    //react to clamping angles when used
	public float minX = -45.0F;
	public float maxX = 45.0F;
	public float minY = -25.0F;
	public float maxY = 25.0F;

	//speed of camera rotation
	public float sensX = 35.0F;
	public float sensY = 35.0F;

	void Awake()
	{
		Input.multiTouchEnabled = false;
	}

	void LocateOnPosition()
	{
		sensX=30.0f;
		sensY=30.0f;
		prevMousePosition = Camera.main.ScreenToViewportPoint (Input.mousePosition);
		
		rotationX+= Input.GetAxis("Mouse X") * sensX * Time.deltaTime;
		rotationY+= Input.GetAxis("Mouse Y") * sensY * Time.deltaTime;

		//clamping horizontal value between minX and maxX
		rotationX=Mathf.Clamp (rotationX, minX, maxX);
		//clamping vertical value between minY and maxY
		rotationY=Mathf.Clamp (rotationY, minY, maxY);


		transform.localEulerAngles = Vector3.Lerp(prevMousePosition, new Vector3(-rotationY, rotationX, 0), 1f );
	}

	void Update()
	{
		if (Bow.BowInstance.isZooming ) {

			if (Input.GetMouseButton(0))
			{
				LocateOnPosition();
			}
			
			if (Input.GetMouseButtonUp(0))
			{				
				LocateOnPosition();
			}
		}

	}
				
	}
