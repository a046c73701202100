// The host's part: the game's scenes and Resources, as code, in their plainest working form.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.Scenes["SplashScreen"] = SplashScreenScene;
		Engine.Scenes["MainMenu"] = () => { };
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static Texture2D Art(string name) => (Texture2D)Resources.Load(name, typeof(Texture2D));

	static GUITexture Picture(GameObject g, string texture, Rect inset, bool enabled = true)
	{
		GUITexture t = g.AddComponent<GUITexture>();
		t.texture = texture == null ? null : Art(texture);
		t.pixelInset = inset;
		t.enabled = enabled;
		return t;
	}

	static void SplashScreenScene()
	{
		Make("Main Camera").AddComponent<Camera>();
		GameObject logo = Make("Logo", null, 0.5f, 0.5f);
		Picture(logo, "Textures/Logo", new Rect(0, 0, 1280, 720));
		logo.AddComponent<SplashScreen>();
	}
}
