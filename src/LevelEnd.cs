/// <summary>
/// Shows a centred level-complete dialog once the player enters this trigger, and saves the current
/// scene index as progress when the level starts. The dialog offers Menu and Next Level, or a
/// single The End button when the scene index is 11 or higher.
/// </summary>
public class LevelEnd : UnityEngine.MonoBehaviour
{
	public string ToLevel = "Level1";
	public int wnd = 0;
	public UnityEngine.GUISkin customSkin;
	private UnityEngine.Rect pos;

	void Start()
	{
		pos.width = 300;
		pos.height = 80;
		// Centres the 300x80 box. For example, on a 1280-wide screen x = (1280 - 300) / 2 = 490.
		pos.x = (UnityEngine.Screen.width - pos.width) / 2;
		pos.y = (UnityEngine.Screen.height - pos.height) / 2;
		// This needs a persistent BgScript object that carries a SoundScript. Saving here stores
		// this scene's index, so Continue resumes the level that was just started.
		SoundScript sound = (SoundScript)UnityEngine.GameObject.Find("BgScript").GetComponent(typeof(SoundScript));
		sound.Save();
	}

	void OnTriggerEnter(UnityEngine.Collider coll)
	{
		if (coll.tag == "Player")
		{
			wnd = 1;
			// Every object tagged Finish is removed, so the goal cannot fire again after the
			// dialog opens.
			UnityEngine.GameObject[] finishes = UnityEngine.GameObject.FindGameObjectsWithTag("Finish");
			for (int i = 0; i < finishes.Length; i++)
			{
				Destroy(finishes[i].gameObject);
			}
		}
	}

	void OnGUI()
	{
		UnityEngine.GUI.skin = customSkin;
		if (wnd == 1)
		{
			UnityEngine.GUI.Box(pos, "Level complete!");
			// Scene indices below 11 get the two-button layout. Both buttons sit 30 px below the
			// box top and each takes half the width minus margins.
			if (UnityEngine.Application.loadedLevel < 11)
			{
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x + 10, pos.y + 30, pos.width / 2 - 15, pos.height / 2), "Menu"))
				{
					UnityEngine.Application.LoadLevel("Menu");
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x + pos.width / 2 + 5, pos.y + 30, pos.width / 2 - 15, pos.height / 2), "Next Level"))
				{
					UnityEngine.Application.LoadLevel(ToLevel);
				}
			}
			else if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x + 10, pos.y + 30, pos.width - 20, pos.height / 2), "The End"))
			{
				UnityEngine.Application.LoadLevel("Menu");
			}
		}
	}
}
