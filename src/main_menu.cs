/*
 * Runs a menu scene built with immediate-mode GUI. A set of bool flags picks the screen: main,
 * help, quit confirm, player one name, player one country, player two name, player two country,
 * and a versus screen. OnGUI tests the flags in a fixed order and draws only the first one that is
 * set. Buttons in OnGUI and Escape in Update switch screens by clearing one flag and setting
 * another. The PlayerPrefs keys "music" and "sound" hold 0 for on, and the names persist under
 * "p1n" and "p2n". Names, country indices and Global.mode go through Global before "game_play"
 * loads.
 */
using System;
using UnityEngine;

[Serializable]
public class main_menu : MonoBehaviour
{
	private float native_width;

	private float native_height;

	/// <summary>
	/// Seconds since the versus screen opened. It is the t passed to Mathf.Lerp, which clamps t to
	/// 0..1, so every slide-in finishes once this reaches 1.
	/// </summary>
	private float vs_time;

	private bool isplay;

	private bool isquit;

	private bool ishelp;

	private bool naam1;

	private bool c1;

	private bool naam2;

	private bool c2;

	private bool vs;

	public GUIStyle labelStyle;

	public GUIStyle aus;

	public GUIStyle bel;

	public GUIStyle bra;

	public GUIStyle chi;

	public GUIStyle eng;

	public GUIStyle ger;

	public GUIStyle Pak;

	public GUIStyle sco;

	public GUIStyle thi;

	public GUIStyle wal;

	public GUIStyle close;

	public GUIStyle btc;

	public GUIStyle tp;

	public GUIStyle music_off;

	public GUIStyle music_on;

	public GUIStyle sound_off;

	public GUIStyle sound_on;

	public GUIStyle help;

	public GUIStyle yes;

	public GUIStyle no;

	public GUIStyle tbox1;

	public GUIStyle tbox2;

	public GUIStyle next;

	public Texture title;

	public Texture bg;

	public Texture vs_tex;

	public Texture quit_bg;

	public Texture help_bg;

	/// <summary>
	/// Indexed by Global.p1 and Global.p2. The country buttons set these to 0..7, in the order aus,
	/// bel, bra, chi, eng, ger, Pak, sco.
	/// </summary>
	public Texture[] flags;

	public AudioClip bg_music;

	public AudioClip click_sound;

	public Texture2D khaliBG;

	/// <summary>
	/// Indexed by iacpNum, which ranges over 0..6, so this array and iacpLinks need at least 7
	/// entries each.
	/// </summary>
	public GUIStyle[] iacp;

	public string[] iacpLinks;

	public int iacpNum;

	public main_menu()
	{
		native_width = 1280f;
		native_height = 800f;
		flags = new Texture[10];
	}

	public virtual void Start()
	{
		// Restores normal time flow for this scene.
		Time.timeScale = 1f;
		// A stored 0 means music on, and a missing key also reads as 0, so music plays by default.
		if (PlayerPrefs.GetInt("music") == 0)
		{
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().clip = bg_music;
			GetComponent<AudioSource>().Play();
		}
		// Saved names prefill the text fields. An empty default means the Next button stays hidden
		// until a name is typed.
		Global.name1 = PlayerPrefs.GetString("p1n", string.Empty);
		Global.name2 = PlayerPrefs.GetString("p2n", string.Empty);
		isplay = true;
		iacpNum = 0;
		// The first promotion pick happens at once, and a new one every 3 seconds after that.
		InvokeRepeating("UpdateInAppPromtion", 0f, 3f);
	}

	/// <summary>
	/// Escape checks each flag in turn rather than as an else-if chain. Each screen's check clears
	/// its flag and sets the flag of the screen before it, which is checked earlier, so one press
	/// goes back one screen.
	/// </summary>
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (isplay)
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				isplay = false;
				// Every path back to the main screen leaves isquit false, so this toggle opens the
				// quit screen.
				isquit = !isquit;
			}
			if (ishelp)
			{
				ishelp = false;
				isplay = true;
			}
			if (naam1)
			{
				naam1 = false;
				isplay = true;
			}
			if (c1)
			{
				c1 = false;
				naam1 = true;
			}
			if (naam2)
			{
				naam2 = false;
				c1 = true;
			}
			if (c2)
			{
				c2 = false;
				naam2 = true;
			}
			if (vs)
			{
				vs = false;
				// Resetting the timer makes the slide-in replay the next time the versus screen
				// opens.
				vs_time = 0f;
				c2 = true;
			}
		}
	}

	public virtual void OnGUI()
	{
		// Every rectangle is a fraction of the screen size, so the layout scales. On a 1280x800
		// screen the help button is at (64, 20) and measures 96x80.
		if (isplay)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), bg);
			GUI.DrawTexture(new Rect((float)Screen.width * 0.075f, (float)Screen.height * 0.15f, (float)Screen.width * 0.35f, (float)Screen.height * 0.45f), title);
			if (GUI.Button(new Rect((float)Screen.width * 0.05f, (float)Screen.height * 0.025f, (float)Screen.width * 0.075f, (float)Screen.height * 0.1f), string.Empty, help))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				isplay = false;
				isquit = false;
				ishelp = true;
				PlayerPrefs.SetInt("ShowUnityAd", 1);
			}
			// The music button shows music_on while music is enabled. Clicking it stores 1 and
			// stops playback. The other branch stores 0 and restarts looping bg_music, the same
			// way Start does.
			if (PlayerPrefs.GetInt("music") == 0)
			{
				if (GUI.Button(new Rect((float)Screen.width * 0.775f, (float)Screen.height * 0.025f, (float)Screen.width * 0.075f, (float)Screen.height * 0.1f), string.Empty, music_on))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						GetComponent<AudioSource>().PlayOneShot(click_sound);
					}
					PlayerPrefs.SetInt("music", 1);
					GetComponent<AudioSource>().Stop();
				}
			}
			else if (GUI.Button(new Rect((float)Screen.width * 0.775f, (float)Screen.height * 0.025f, (float)Screen.width * 0.075f, (float)Screen.height * 0.1f), string.Empty, music_off))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				PlayerPrefs.SetInt("music", 0);
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().clip = bg_music;
				GetComponent<AudioSource>().Play();
			}
			// The sound button only flips the stored value. Every click sound in this class checks
			// that value before playing.
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				if (GUI.Button(new Rect((float)Screen.width * 0.875f, (float)Screen.height * 0.025f, (float)Screen.width * 0.075f, (float)Screen.height * 0.1f), string.Empty, sound_on))
				{
					PlayerPrefs.SetInt("sound", 1);
				}
			}
			else if (GUI.Button(new Rect((float)Screen.width * 0.875f, (float)Screen.height * 0.025f, (float)Screen.width * 0.075f, (float)Screen.height * 0.1f), string.Empty, sound_off))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				PlayerPrefs.SetInt("sound", 0);
			}
			// Starts the name and country flow that ends on the versus screen and mode 0.
			if (GUI.Button(new Rect((float)Screen.width * 0.375f, (float)Screen.height * 0.675f, (float)Screen.width * 0.3f, (float)Screen.height * 0.125f), string.Empty, tp))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				naam1 = true;
				isplay = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.325f, (float)Screen.height * 0.825f, (float)Screen.width * 0.375f, (float)Screen.height * 0.125f), string.Empty, btc))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				// Mode 1 skips name and country selection and loads the game directly.
				Global.mode = 1;
				Application.LoadLevel("game_play");
			}
		}
		else if (ishelp)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), bg);
			// The full-screen khaliBG is drawn over bg as a backdrop, and then a panel with a 2.5%
			// margin goes on top.
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), khaliBG);
			GUI.DrawTexture(new Rect((float)Screen.width * 0.025f, (float)Screen.height * 0.025f, (float)Screen.width * 0.95f, (float)Screen.height * 0.95f), help_bg);
			if (GUI.Button(new Rect((float)Screen.width * 0.88f, (float)Screen.height * 0.075f, (float)Screen.width * 0.055f, (float)Screen.height * 0.075f), string.Empty, close))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				isplay = true;
				ishelp = false;
				isquit = false;
			}
		}
		else if (isquit)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), bg);
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), khaliBG);
			GUI.DrawTexture(new Rect((float)Screen.width * 0.025f, (float)Screen.height * 0.025f, (float)Screen.width * 0.95f, (float)Screen.height * 0.95f), quit_bg);
			if (GUI.Button(new Rect((float)Screen.width * 0.25f, (float)Screen.height * 0.35f, (float)Screen.width * 0.25f, (float)Screen.height * 0.175f), string.Empty, no))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				isplay = true;
				isquit = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.55f, (float)Screen.height * 0.35f, (float)Screen.width * 0.25f, (float)Screen.height * 0.175f), string.Empty, yes))
			{
				Application.Quit();
			}
			// The image and the link both read iacpNum in the same call, so they always match. The
			// pair changes whenever UpdateInAppPromtion runs.
			if (GUI.Button(new Rect((float)Screen.width * 0.45f, (float)Screen.height * 0.55f, (float)Screen.width * 0.15f, (float)Screen.height * 0.3f), string.Empty, iacp[iacpNum]))
			{
				Application.OpenURL(iacpLinks[iacpNum]);
			}
		}
		else if (naam1)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), bg);
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), khaliBG);
			// GUI.TextField returns the edited text on each call, so assigning it back is what
			// keeps the typing.
			Global.name1 = GUI.TextField(new Rect((float)Screen.width * 0.1f, (float)Screen.height * 0.3f, (float)Screen.width * 0.8f, (float)Screen.height * 0.3f), Global.name1, tbox1);
			// Because of the short-circuit &&, the Next button is not even drawn until the name
			// has at least 3 characters.
			if (Global.name1.Length > 2 && GUI.Button(new Rect((float)Screen.width * 0.375f, (float)Screen.height * 0.75f, (float)Screen.width * 0.25f, (float)Screen.height * 0.15f), string.Empty, next))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				// Longer names are cut to their first 9 characters before saving. A 12-character
				// name is stored as its first 9.
				if (Global.name1.Length > 9)
				{
					Global.name1 = Global.name1.Substring(0, 9);
				}
				PlayerPrefs.SetString("p1n", Global.name1);
				c1 = true;
				naam1 = false;
			}
		}
		else if (c1)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), bg);
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), khaliBG);
			GUI.Label(new Rect((float)Screen.width * 0.375f, (float)Screen.height * 0.1f, (float)Screen.width * 0.25f, (float)Screen.height * 0.15f), "Select " + Global.name1 + "'s Country...", labelStyle);
			// Eight flag buttons sit in a 4x2 grid: columns at 1.5%, 26.5%, 51.5% and 76.5% of the
			// width, rows at 35% and 65% of the height. The chosen index goes into Global.p1.
			if (GUI.Button(new Rect((float)Screen.width * 0.015f, (float)Screen.height * 0.35f, (float)Screen.width * 0.225f, (float)Screen.height * 0.245f), string.Empty, aus))
			{
				Global.p1 = 0;
				naam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.265f, (float)Screen.height * 0.35f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, bel))
			{
				Global.p1 = 1;
				naam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.515f, (float)Screen.height * 0.35f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, bra))
			{
				Global.p1 = 2;
				naam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.765f, (float)Screen.height * 0.35f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, chi))
			{
				Global.p1 = 3;
				naam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.015f, (float)Screen.height * 0.65f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, eng))
			{
				Global.p1 = 4;
				naam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.265f, (float)Screen.height * 0.65f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, ger))
			{
				Global.p1 = 5;
				naam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.515f, (float)Screen.height * 0.65f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, Pak))
			{
				Global.p1 = 6;
				naam2 = true;
				c1 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.765f, (float)Screen.height * 0.65f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, sco))
			{
				Global.p1 = 7;
				naam2 = true;
				c1 = false;
			}
		}
		else if (naam2)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), bg);
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), khaliBG);
			// Works the same way as player one's entry, but uses name2, tbox2 and the "p2n" key.
			Global.name2 = GUI.TextField(new Rect((float)Screen.width * 0.1f, (float)Screen.height * 0.3f, (float)Screen.width * 0.8f, (float)Screen.height * 0.3f), Global.name2, tbox2);
			if (Global.name2.Length > 2 && GUI.Button(new Rect((float)Screen.width * 0.375f, (float)Screen.height * 0.75f, (float)Screen.width * 0.25f, (float)Screen.height * 0.15f), string.Empty, next))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				if (Global.name2.Length > 9)
				{
					Global.name2 = Global.name2.Substring(0, 9);
				}
				PlayerPrefs.SetString("p2n", Global.name2);
				c2 = true;
				naam2 = false;
			}
		}
		else if (c2)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), bg);
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), khaliBG);
			GUI.Label(new Rect((float)Screen.width * 0.375f, (float)Screen.height * 0.1f, (float)Screen.width * 0.25f, (float)Screen.height * 0.15f), "Select " + Global.name2 + "'s Country...", labelStyle);
			// Same grid as player one. Nothing stops player two from picking the same country as
			// player one.
			if (GUI.Button(new Rect((float)Screen.width * 0.015f, (float)Screen.height * 0.35f, (float)Screen.width * 0.225f, (float)Screen.height * 0.245f), string.Empty, aus))
			{
				Global.p2 = 0;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.265f, (float)Screen.height * 0.35f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, bel))
			{
				Global.p2 = 1;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.515f, (float)Screen.height * 0.35f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, bra))
			{
				Global.p2 = 2;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.765f, (float)Screen.height * 0.35f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, chi))
			{
				Global.p2 = 3;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.015f, (float)Screen.height * 0.65f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, eng))
			{
				Global.p2 = 4;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.265f, (float)Screen.height * 0.65f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, ger))
			{
				Global.p2 = 5;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.515f, (float)Screen.height * 0.65f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, Pak))
			{
				Global.p2 = 6;
				vs = true;
				c2 = false;
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.765f, (float)Screen.height * 0.65f, (float)Screen.width * 0.225f, (float)Screen.height * 0.25f), string.Empty, sco))
			{
				Global.p2 = 7;
				vs = true;
				c2 = false;
			}
		}
		else
		{
			// If no screen flag is set, OnGUI draws nothing.
			if (!vs)
			{
				return;
			}
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), bg);
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), khaliBG);
			vs_time += Time.deltaTime;
			// The vs badge drops from above. On 1280x800, y moves from -128 to 80 as vs_time goes
			// from 0 to 1.
			GUI.DrawTexture(new Rect((float)Screen.width * 0.425f, Mathf.Lerp((float)(-Screen.width) * 0.1f, (float)Screen.height * 0.1f, vs_time), 100f, 100f), vs_tex);
			// Player one's flag slides in from the left. On 1280x800, x moves from -320 to 288.
			GUI.DrawTexture(new Rect(Mathf.Lerp((float)(-Screen.width) * 0.25f, (float)Screen.height * 0.36f, vs_time), (float)Screen.height * 0.325f, (float)Screen.width * 0.15f, (float)Screen.height * 0.15f), flags[Global.p1]);
			// Player two's flag slides in from the right. On 1280x800, x moves from 1600 to 824.
			GUI.DrawTexture(new Rect(Mathf.Lerp((float)Screen.width * 1.25f, (float)Screen.height * 1.03f, vs_time), (float)Screen.height * 0.325f, (float)Screen.width * 0.15f, (float)Screen.height * 0.15f), flags[Global.p2]);
			// The names slide in with their flags. On 1280x800, name1 ends at x 60 and name2 at x
			// 600.
			GUI.Label(new Rect(Mathf.Lerp((float)(-Screen.width) * 0.25f, (float)Screen.height * 0.075f, vs_time), (float)Screen.height * 0.4f, (float)Screen.width * 0.45f, (float)Screen.height * 0.25f), Global.name1, labelStyle);
			GUI.Label(new Rect(Mathf.Lerp((float)Screen.width * 1.25f, (float)Screen.height * 0.75f, vs_time), (float)Screen.height * 0.4f, (float)Screen.width * 0.45f, (float)Screen.height * 0.25f), Global.name2, labelStyle);
			if (GUI.Button(new Rect((float)Screen.width * 0.375f, (float)Screen.height * 0.75f, (float)Screen.width * 0.25f, (float)Screen.height * 0.15f), string.Empty, next))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(click_sound);
				}
				PlayerPrefs.SetInt("ShowAdmob", 1);
				// Mode 0 marks the two-player game started from this screen. The btc button sets
				// mode 1 instead.
				Global.mode = 0;
				Application.LoadLevel("game_play");
			}
		}
	}

	public virtual void UpdateInAppPromtion()
	{
		// The int overload of Random.Range excludes the maximum, so this yields 0..6.
		iacpNum = UnityEngine.Random.Range(0, 7);
	}
}
