/// <summary>
/// Rotates the transform by LocRot degrees per second, scaled by frame time.
/// </summary>
public class localRot : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 LocRot;

	void Update()
	{
		transform.Rotate(LocRot * UnityEngine.Time.deltaTime);
	}
}
