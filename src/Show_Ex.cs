/// <summary>
/// Fades the renderer's material alpha in and out on a timer, then loads the Menu scene. Starting
/// from 6, alpha rises for the first 2 seconds, holds, falls from timer 2 to 0, and the scene loads
/// at -2, eight seconds in.
/// </summary>
public class Show_Ex : UnityEngine.MonoBehaviour
{
	public float timer = 6;

	void FixedUpdate()
	{
		timer -= UnityEngine.Time.fixedDeltaTime;
		if (timer > 0 && timer <= 2)
		{
			UnityEngine.Color color = renderer.material.color;
			color.a -= UnityEngine.Time.fixedDeltaTime / 2;
			renderer.material.color = color;
		}
		if (timer > 4 && timer <= 6)
		{
			UnityEngine.Color color = renderer.material.color;
			color.a += UnityEngine.Time.fixedDeltaTime / 2;
			renderer.material.color = color;
		}
		if (timer <= -2)
		{
			// Pushing timer far above every window stops the fade branches and the reload branch
			// from firing again before the load completes.
			timer = 1000;
			UnityEngine.Application.LoadLevel("Menu");
		}
	}
}
