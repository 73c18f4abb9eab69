/*
 * Rotates this object from mouse input by adding each frame's scaled mouse deltas to stored yaw
 * and pitch angles, clamping them, and applying them on top of the local rotation captured in
 * Start; axes picks whether both angles, only yaw or only pitch are driven.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {

	public enum RotationAxes { MouseXAndY, MouseX, MouseY}
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;

	public float minimumX = -360f;
	public float maximumX = 360f;

	public float minimumY = -60;
	public float maximumY = 60f;

	float rotationX = 0;
	float rotationY = 0;

	private Quaternion originalRotation;
	
	void Update () {

		if(axes == RotationAxes.MouseXAndY)
		{
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

			rotationX = ClampAngle(rotationX, minimumX, maximumX);
			rotationY = ClampAngle(rotationY, minimumY, maximumY);

			Quaternion xQuaternion = Quaternion.AngleAxis(rotationX,Vector3.up);
			// Rotating about Vector3.left makes a positive Mouse Y delta pitch upward.
			Quaternion yQuaternion = Quaternion.AngleAxis(rotationY,Vector3.left);

			transform.localRotation = originalRotation * xQuaternion * yQuaternion;
		}
		else if(axes == RotationAxes.MouseX)
		{
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			rotationX = ClampAngle(rotationX, minimumX, maximumX);

			Quaternion xQuaternion = Quaternion.AngleAxis(rotationX,Vector3.up);
			transform.localRotation = originalRotation * xQuaternion;
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = ClampAngle(rotationY, minimumY, maximumY);

			Quaternion yQuaternion = Quaternion.AngleAxis(rotationY,Vector3.left);
			transform.localRotation = originalRotation * yQuaternion;
		}
	}

	void Start ()
	{
		// Freezing physics rotation keeps collisions from turning a rigidbody that this script
		// steers.
		if (rigidbody)
			rigidbody.freezeRotation = true;

		originalRotation = transform.localRotation;
	}

	/// <summary>
	/// Wraps the angle by 360 once, and only when it is beyond ±360, then clamps it; -370 with
	/// limits -360 and 360 becomes -10.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max){
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;

		return Mathf.Clamp(angle, min, max);
	}
}
