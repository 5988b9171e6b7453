/// <summary>
/// Reloads the current scene as soon as an object tagged Player enters this trigger.
/// </summary>
public class ONTriggerStart : UnityEngine.MonoBehaviour
{
	void OnTriggerEnter(UnityEngine.Collider coll)
	{
		if (coll.tag == "Player")
		{
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
		}
	}
}
