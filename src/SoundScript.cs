/// <summary>
/// Keeps one object alive across scene loads to track saved progress in PlayerPrefs and to draw the
/// in-level Menu and Restart buttons. The menu calls NewGame and Cont, and LevelEnd calls Save.
/// </summary>
public class SoundScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin customSkin;
	public int sLevel = 0;

	void Awake()
	{
		// Surviving scene loads lets other scenes find this object under the name BgScript.
		DontDestroyOnLoad(transform.gameObject);
		// With nothing saved yet, the default is scene index 2, the same start that NewGame uses.
		sLevel = UnityEngine.PlayerPrefs.GetInt("savelevel", 2);
	}

	public void NewGame()
	{
		sLevel = 2;
		UnityEngine.Application.LoadLevel(sLevel);
	}

	public void Cont()
	{
		UnityEngine.Application.LoadLevel(sLevel);
	}

	public void Save()
	{
		sLevel = UnityEngine.Application.loadedLevel;
		UnityEngine.PlayerPrefs.SetInt("savelevel", sLevel);
	}

	void OnGUI()
	{
		UnityEngine.GUI.skin = customSkin;
		// The in-level controls are drawn only for scene indices above 1. The label subtracts 1,
		// so scene 2 shows "Level: 1".
		if (UnityEngine.Application.loadedLevel > 1)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(0, 30, 80, 30), " Level: " + (UnityEngine.Application.loadedLevel - 1));
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, 80, 30), "Menu"))
			{
				Save();
				UnityEngine.Application.LoadLevel("Menu");
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 80, 0, 80, 30), "Restart"))
			{
				// Restart reloads the scene without calling Save, while Menu saves first.
				UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
			}
		}
	}
}
