using UnityEngine;

public class TFFP : MonoBehaviour 
{

	Camera _camera;
	CharacterController _characterController;

	float rx = 0.0f, ry = 0.0f;
	Vector3 mousePos;	
	float startMouseTime = 0.0f;
	bool flyMode = false;
	bool mouseMoved = false;

	void Start () 
	{
		_camera = Camera.main;

		// disable orbit camera this script only works with first person camera
		TFOrbitCamera script = _camera.GetComponent<TFOrbitCamera>();
		if (script)
			Destroy(script);

		_characterController = GetComponent<CharacterController>();

		// set initial mouse pos			
		mousePos = Input.mousePosition;
	}

	void Update () 
	{
		Vector3 move_factor = Vector3.zero;

		if (Input.GetKey(KeyCode.W)) move_factor.z = 1;
		if (Input.GetKey(KeyCode.S)) move_factor.z = -1;
		if (Input.GetKey(KeyCode.A)) move_factor.x = -1;
		if (Input.GetKey(KeyCode.D)) move_factor.x = 1;

		move_factor *= 4.0f;

		// holding down shift key speeds up movement by multiplying by 5
		if (Input.GetKey(KeyCode.LeftShift))		
			move_factor *= 5.0f;
		

		if (Input.GetMouseButtonDown(0))
		{
			// emulate mouse doubleclick to enter fly mode
			if (mouseMoved || Time.time - startMouseTime < 0.5f)
				flyMode = true;
			
			mouseMoved = true;
			// A second press within 0.5 s of the previous one turns on fly mode until the button
			// is released.
			startMouseTime = Time.time;
			mousePos = Input.mousePosition;
		}
		else
		{
			mouseMoved = false;
		}

		if (Input.GetMouseButton(0))
		{
			Vector3 difMousePos = mousePos - Input.mousePosition;

			// Each pixel turns 0.2 degrees; pitch is not clamped.
			rx -= difMousePos.y * 0.2f;
			ry += -difMousePos.x * 0.2f;

			// in fly mode constantly move forwards
			if (flyMode) move_factor.z = 20;
		}
		else
			flyMode = false;

		// rotate camera and move character controller along the horizontal heading
		Quaternion rotY= Quaternion.AngleAxis(ry, Vector3.up);
		Quaternion rotX = Quaternion.AngleAxis(rx, Vector3.left);
		_camera.transform.rotation = rotY * rotX;

		// gravity force
		move_factor.y = -100;
		// Rotating by rotY alone keeps pitch out of the movement and leaves the -100 fall speed
		// vertical.
		_characterController.Move(rotY * move_factor * Time.deltaTime);

		// pivot the camera around the character's center
		_camera.transform.position = transform.position + new Vector3(0, 0.8f, 0);
		

		// Store the position every frame so the next drag uses only the pixel change since this
		// frame.
		mousePos = Input.mousePosition;
	}
}
