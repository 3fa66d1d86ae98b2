using UnityEngine;

public class CameraController : MonoBehaviour {


	public float rotationSpeed = 45f;
	
	private bool shouldRotate = false;
	private float rotationAmount;
	private float totalRotation;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turning continues until the accumulated turn reaches the requested size, so it can
		// overshoot by up to one frame's step.
		if(Mathf.Abs(totalRotation) < Mathf.Abs(rotationAmount) && shouldRotate == true)
		{
			SmoothRotate();
		}
		else
		{
			shouldRotate = false;
		}
	}

	/// <summary>
	/// The sign of angle sets the turn direction. Its magnitude, in degrees, sets how far to turn.
	/// </summary>
	public void RotateCameraToAngle(float angle)
	{
		//Make sure our rotation speed has the right sign for direction
		if(angle < 0f)
		{
			rotationSpeed = -Mathf.Abs(rotationSpeed);
		}
		else
		{
			rotationSpeed = Mathf.Abs(rotationSpeed);
		}
		
		rotationAmount = angle;
		totalRotation = 0f;
		shouldRotate = true;
	}

	//Smooth rotation to our desired angle
	void SmoothRotate()
	{
		float y = transform.rotation.eulerAngles.y;
		// Rebuilds the rotation from yaw alone, dropping any pitch or roll.
		transform.rotation = Quaternion.AngleAxis(y + (Time.deltaTime * rotationSpeed), Vector3.up);

		totalRotation += Time.deltaTime * rotationSpeed;
	}
}
