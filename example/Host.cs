// The host's part: the frame loop, keyboard and mouse from typed commands, and the screen as text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the engine from text commands: Run turns a line into key, axis or pointer input plus
/// frames, and Show prints the active GUI and the sounds started since the last Show.
/// </summary>
public class Host
{
	readonly TextWriter output;
	GameObject hovered;
	/// <summary>
	/// Set false by the SceneLoaded handler and true at the start of Frame, so after a command it
	/// tells whether a scene was loaded and has had no frame yet, even one loaded at the end of a
	/// frame that Frame ran.
	/// </summary>
	bool drawn;

	public bool Quit { get; private set; }

	public Host(TextWriter output)
	{
		this.output = output;
		// A new game: the engine and the game's static state as a fresh start leaves them.
		Engine.Reset();
		GamePlay.StopGame = GamePlay.StopPlayer = GamePlay.StopMusic = false;
		// Must follow Engine.Reset, which empties Engine.Scenes and Engine.Assets, the tables that
		// Register fills.
		Scenes.Register();
		Engine.SceneLoaded += name => { drawn = false; output.WriteLine("scene " + name); };
	}

	public void Start(string scene)
	{
		if (Engine.Scenes.ContainsKey(scene)) { Engine.LoadScene(scene); Frame(); }
		else output.WriteLine("unknown scene " + scene);
	}

	public void Frame()
	{
		if (Quit) return;
		if (hovered) hovered.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
		drawn = true;
		Engine.Frame();
		if (Engine.QuitRequested && !Quit) { Quit = true; output.WriteLine("quit"); }
	}

	public void Wait(float seconds)
	{
		// Frames are fixed steps of Engine.FrameTime: wait 1 runs 1 / 0.02 = 50 frames, wait 0.005
		// rounds 0.25 down to none, and a negative time runs none.
		for (int i = Mathf.RoundToInt(seconds / Engine.FrameTime); i > 0 && !Quit; i--) Frame();
	}

	public void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			// A when guard that fails sends the line to default, which prints it as unknown; a
			// missing argument is the empty string.
			case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds): Wait(seconds); break;
			case "hold" when Key(arg, out KeyCode key): Input.SetKey(key, true); break;
			case "release" when Key(arg, out KeyCode key): Input.SetKey(key, false); break;
			// Held for one frame and released for the next, so the first frame sees GetKeyDown and
			// the second GetKeyUp.
			case "tap" when Key(arg, out KeyCode key): Input.SetKey(key, true); Frame(); Input.SetKey(key, false); Frame(); break;
			// The value is the last word and the axis name is everything between, so "axis Mouse X
			// 0.5" sets "Mouse X" to 0.5.
			case "axis" when words.Length > 2 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value): Input.SetAxis(string.Join(" ", words[1..^1]), value); break;
			case "hover": Pointer(arg, g => { hovered = g; g.SendMessage("OnMouseEnter", null, SendMessageOptions.DontRequireReceiver); }); break;
			case "leave": Pointer(arg, g => { if (hovered == g) hovered = null; g.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver); }); break;
			case "click": Pointer(arg, Click); break;
			case "show": output.Write(Show()); break;
			default: output.WriteLine("unknown command: " + line.Trim()); break;
		}
		// A scene that the command loaded runs its first frame, as Start does.
		if (!drawn) Frame();
	}

	// A KeyCode by its name (not by number).
	static bool Key(string name, out KeyCode key) => Enum.TryParse(name, out key) && key != KeyCode.None && !char.IsDigit(name[0]);

	void Pointer(string name, Action<GameObject> act)
	{
		GameObject target = GameObject.Find(name);
		if (target) act(target);
		else output.WriteLine("no active object " + name);
	}

	/// <summary>
	/// Mouse0 is held and OnMouseDown sent before one frame, then released with OnMouseUp before
	/// the next, so the press and the release each show in one frame.
	/// </summary>
	void Click(GameObject target)
	{
		Input.SetKey(KeyCode.Mouse0, true);
		target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		Frame();
		Input.SetKey(KeyCode.Mouse0, false);
		// Checked again because the frame in between can destroy the target or load another scene.
		if (target) target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
		Frame();
	}

	public string Show()
	{
		StringWriter s = new StringWriter(CultureInfo.InvariantCulture);
		GameObject[] shown = Engine.Hierarchy().Where(g => g.activeInHierarchy).ToArray();
		Camera camera = shown.Select(g => g.camera).FirstOrDefault(c => c && c.enabled);
		s.WriteLine(FormattableString.Invariant($"time {Time.time:0.00}  scene {Application.loadedLevelName}  camera {(camera ? camera.name : "none")}  cursor {(Screen.showCursor ? "shown" : "hidden")} {(Screen.lockCursor ? "locked" : "unlocked")}"));
		foreach (GameObject g in shown)
		{
			if (g.guiTexture && g.guiTexture.enabled)
				s.WriteLine(FormattableString.Invariant($"  {g.name}: {(g.guiTexture.texture ? g.guiTexture.texture.name : "none")}  alpha {g.guiTexture.color.a:0.00}  inset {g.guiTexture.pixelInset}"));
			if (g.guiText && g.guiText.enabled)
				s.WriteLine($"  {g.name}: \"{g.guiText.text}\"");
		}
		if (Engine.SoundsStarted.Count > 0) s.WriteLine("  sounds: " + string.Join(", ", Engine.SoundsStarted));
		// Cleared on every Show, so each Show lists only the sounds started since the one before.
		Engine.SoundsStarted.Clear();
		return s.ToString();
	}
}
