/// <summary>
/// Spins the attached rigidbody by adding torque every frame from the keyboard or joystick axes and
/// from touch drags, with dor scaling both. Horizontal input turns it about the forward axis and
/// vertical input about the left axis.
/// </summary>
public class BigRotate : UnityEngine.MonoBehaviour
{
	public float dor = 2;

	void Update()
	{
		float horizontal = UnityEngine.Input.GetAxis("Horizontal");
		float vertical = UnityEngine.Input.GetAxis("Vertical");
		rigidbody.AddTorque(UnityEngine.Vector3.forward * -horizontal * 1000f * dor * UnityEngine.Time.deltaTime);
		rigidbody.AddTorque(UnityEngine.Vector3.left * -vertical * 1000f * dor * UnityEngine.Time.deltaTime);

		float touchX = 0;
		float touchY = 0;
		// Each pass overwrites touchX and touchY, so with several touches only the last touch's
		// drag counts. Dividing by screen width or height makes the drag relative to screen size.
		for (int i = 0; i < UnityEngine.Input.touchCount; i++)
		{
			touchX = UnityEngine.Input.touches[i].deltaPosition.x * dor * 30 / UnityEngine.Screen.width;
			touchY = UnityEngine.Input.touches[i].deltaPosition.y * dor * 30 / UnityEngine.Screen.height;
		}
		rigidbody.AddTorque(UnityEngine.Vector3.forward * -touchX * dor);
		rigidbody.AddTorque(UnityEngine.Vector3.left * -touchY * dor);
	}
}
