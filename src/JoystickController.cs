/*
 * Drives an on-screen joystick from press events and UICamera.lastWorldPosition. On the first
 * Update it caches the world positions of the center and radius markers and their distance R.
 * While pressed, it moves the thumb toward the pointer, clamped to that circle, and publishes
 * joystickX/joystickY. Releasing resets both to zero and recenters the thumb.
 */
using UnityEngine;

public class JoystickController : MonoBehaviour 
{
	public float joystickX = 0;
	public float joystickY = 0;

	public GameObject thumb;

	protected bool isPressed;

	public Transform radius;
	public Transform center;

	protected Vector2 rPos;
	protected Vector2 cPos;

	private bool inited;

	protected float R;

	void Start () 
	{

	}

	private void Init()
	{

	}
	
	void Update () 
	{
		if (!inited)
		{
			inited = true;

			Vector3 v = radius.position;

			rPos = new Vector2(v.x, v.y);

			v = center.position;

			cPos = new Vector2(v.x, v.y);
			
			R = Length(rPos - cPos);
		}

		if (isPressed)
		{
			Vector2 mPos = new Vector2(UICamera.lastWorldPosition.x, UICamera.lastWorldPosition.y);

			// Pointer positions with positive world x are skipped, so the thumb and the output
			// keep their last values for that frame.
			if (mPos.x > 0)
				return;

			Vector2 dirVector = mPos - cPos;
			float length = Length(dirVector);

			// A zero vector normalizes to zero, so a pointer exactly on the center gives output
			// (0, 0).
			Vector2 normDir = dirVector.normalized;

			if (length > R)
				length = R;

			Vector2 thumbPos = cPos + normDir * length;

			thumb.transform.position = new Vector3(thumbPos.x, thumbPos.y);

			// With R = 2, a pointer 1 unit above center gives (0, 0.5); a pointer 4 units above is
			// clamped to length 2 and gives (0, 1).
			onJoystick(normDir.x * length / R, normDir.y * length / R);
		}
	}

	private void onJoystick(float x, float y)
	{
		joystickX = x;
		joystickY = y;
	}

	public void OnClick()
	{
	}

	public void OnPress(bool state)
	{
		isPressed = state;
		
		if (!isPressed)
		{
			onJoystick(0, 0);

			// The Vector2 converts implicitly to a Vector3 with z = 0.
			thumb.transform.position = cPos;
		}
	}

	protected float Length(Vector2 v)
	{
		return Mathf.Sqrt(v.x * v.x + v.y * v.y);
	}

	void OnCollisionEnter(Collision collision) 
	{
		Debug.Log ("OnCollisionEnter");
	}
	
	void OnTriggerEnter(Collider other) 
	{
		Debug.Log ("OnTriggerEnter");
	}
}
