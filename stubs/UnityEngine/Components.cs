// Stand-in for the Unity engine: GUI, rendering, audio and animation components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	/// <summary>A clip plays for its length; every clip started is kept for the host to print.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float startedAt = -1;

		public void Play()
		{
			if (clip == null) return;
			startedAt = Time.time;
			Engine.SoundsStarted.Add(clip.name);
		}

		public void Stop() => startedAt = -1;
		public bool isPlaying => startedAt >= 0 && clip != null && Time.time < startedAt + clip.length;
	}

	[Serializable]
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	[Serializable]
	public class AnimationState
	{
		public string name;
		public float length;
		public float time;
		public int layer;
		public bool loop;
		internal bool playing;
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		internal List<Transform> mixingTransforms = new List<Transform>();

		public static implicit operator bool(AnimationState state) => state != null;

		/// <summary>
		/// Mixing transforms are only stored and Advance never reads them, so unlike Unity a clip
		/// here is not limited to those bones.
		/// </summary>
		public void AddMixingTransform(Transform mix) => mixingTransforms.Add(mix);

		/// <summary>Host: an event sent to the object as a message when the clip reaches that time.</summary>
		public AnimationState AddEvent(float eventTime, string functionName)
		{
			events.Add(new AnimationEvent { time = eventTime, functionName = functionName });
			return this;
		}
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();

		/// <summary>Host: adds a clip; the first one added is the default clip.</summary>
		public AnimationState AddClip(string name, float length, bool loop)
		{
			AnimationState state = new AnimationState { name = name, length = length, loop = loop };
			states.Add(state);
			return state;
		}

		public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);

		public bool isPlaying => states.Any(s => s.playing);
		public bool IsPlaying(string name) => this[name]?.playing == true;

		public bool Play() => states.Count > 0 && Play(states[0].name);

		// Playing a clip stops the others on its layer; a clip that already plays goes on.
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState other in states.Where(s => s != state && s.layer == state.layer)) { other.playing = false; other.time = 0; }
			state.playing = true;
			return true;
		}

		/// <summary>
		/// CrossFade ignores fadeLength and switches at once, where Unity blends over that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) => Play(name);

		public void Stop()
		{
			foreach (AnimationState s in states) { s.playing = false; s.time = 0; }
		}

		internal void Advance(float dt)
		{
			if (!gameObject.activeInHierarchy) return;
			foreach (AnimationState s in states.Where(s => s.playing).ToList())
			{
				float from = s.time, to = s.time + dt;
				bool ended = to >= s.length;
				s.time = ended ? (s.loop ? to - s.length : 0) : to;
				if (ended && !s.loop) s.playing = false;
				foreach (AnimationEvent e in s.events)
					if ((e.time >= from && e.time < to) || (ended && !s.loop && e.time >= from && e.time <= s.length) || (ended && s.loop && e.time < to - s.length))
						gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
