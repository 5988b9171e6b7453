/// <summary>
/// Slides this object along z from p1 to p2 over four seconds, with Lerp clamping the result once
/// timer passes 1.
/// </summary>
public class Level_Menu : UnityEngine.MonoBehaviour
{
	public int speed = 5;
	public float timer = 0;
	public float p1 = -20;
	public float p2 = 0.2f;

	void Update()
	{
		timer += UnityEngine.Time.deltaTime / 4;
		UnityEngine.Vector3 position = transform.position;
		position.z = UnityEngine.Mathf.Lerp(p1, p2, timer);
		transform.position = position;
	}
}
