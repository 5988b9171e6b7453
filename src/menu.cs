/// <summary>
/// Draws the main menu: a 240x240 box drops in from above the screen and can slide left to make
/// room for the authors panel, while the rigidbody keeps spinning. Its buttons call the persistent
/// SoundScript to start or continue a game, and wnd selects which panel is shown.
/// </summary>
public class menu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin customSkin;
	private UnityEngine.Rect pos;
	public int wnd = 0;
	public int mpos = 0;
	public UnityEngine.Texture Tex;
	private int tpos;
	private float timer = 0;

	void Start()
	{
		pos.width = 240;
		pos.height = 240;
		pos.x = (UnityEngine.Screen.width - pos.width) / 2;
		pos.y = -240;
		// tpos is the y that centres the box vertically, and it is the target of the drop-in.
		tpos = (int)((UnityEngine.Screen.height - pos.height) / 2);
	}

	void Update()
	{
		rigidbody.AddTorque(new UnityEngine.Vector3(-1, 0, 1) * 4000f * UnityEngine.Time.deltaTime);
		// mpos is the horizontal offset of the menu. With wnd at 0 it moves back toward 0 at about
		// 1000 px per second, and with any other wnd it moves toward -pos.width, fully off to the
		// left. The int cast truncates each step.
		if (wnd == 0)
		{
			if (mpos < 0)
			{
				mpos = (int)(mpos + UnityEngine.Time.deltaTime * 1000);
			}
			else
			{
				mpos = 0;
			}
		}
		if (wnd != 0)
		{
			if (mpos > -pos.width)
			{
				mpos = (int)(mpos - UnityEngine.Time.deltaTime * 1000);
			}
			else
			{
				mpos = (int)(-pos.width);
			}
		}
		timer += UnityEngine.Time.deltaTime / 2;
		// timer grows by half the frame time, so the box reaches tpos after 2 seconds and Lerp
		// holds it there.
		pos.y = UnityEngine.Mathf.Lerp(-240f, tpos, timer);
	}

	void OnGUI()
	{
		UnityEngine.GUI.skin = customSkin;
		// The SoundScript is looked up by name on every GUI pass, so a BgScript object must exist
		// in this scene.
		SoundScript sound = (SoundScript)UnityEngine.GameObject.Find("BgScript").GetComponent(typeof(SoundScript));
		UnityEngine.GUI.Box(new UnityEngine.Rect(pos.x + mpos, pos.y, pos.width, pos.height), "NU3E");
		int y = (int)(pos.y + 40);
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x + 5 + mpos, y, pos.width - 10, 40), "New Game"))
		{
			sound.NewGame();
		}
		y += 45;
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x + 5 + mpos, y, pos.width - 10, 40), "Continue"))
		{
			sound.Cont();
		}
		y += 45;
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x + 5 + mpos, y, pos.width - 10, 40), "Authors"))
		{
			// Pressing Authors again while its panel is open sends the menu back.
			if (wnd == 3)
			{
				wnd = 0;
			}
			else
			{
				wnd = 3;
			}
		}
		y += 45;
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x + 5 + mpos, y, pos.width - 10, 40), "Exit"))
		{
			UnityEngine.Application.Quit();
		}
		y += 45;
		// The authors panel appears only after the menu has slid completely out, so the two never
		// overlap.
		if (wnd == 3 && mpos <= -pos.width)
		{
			UnityEngine.Rect area = pos;
			UnityEngine.GUI.Box(area, "Authors");
			area.x += 20;
			area.y += 40;
			UnityEngine.GUI.Label(area, "Idea: J.Doe");
			area.y += 25;
			UnityEngine.GUI.Label(area, "Realization: R.Roe");
			area.y += 25;
			UnityEngine.GUI.Label(area, "Specially for IGDC #95");
			area.y += 30;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(area.x, area.y, 100, 100), Tex, UnityEngine.ScaleMode.ScaleToFit, true);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x + pos.width - 40, pos.y + 5, 35, 25), "x"))
			{
				// The x button clears wnd, which lets Update slide the menu back in.
				wnd = 0;
			}
		}
	}
}
