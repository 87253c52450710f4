// Stand-in for the Unity engine, which is not rebuilt here: components that hold state. Nothing is
// drawn or heard; each keeps what the scripts set, and ToString tells it to the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// An orthographic camera.
	public class Camera : Behaviour
	{
		internal float size = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
				{
					Camera cam = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 pos = transform.position;
			return new Vector3(pos.x + (v.x - 0.5f) * 2 * size * aspect, pos.y + (v.y - 0.5f) * 2 * size, pos.z + v.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public override string ToString() { return GetType().Name + (enabled ? "" : " disabled") + (isTrigger ? " trigger" : ""); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// Ignores the transform's scale and rotation, unlike Unity, where a box collider's extent
		/// follows them.
		/// </summary>
		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class Rigidbody : Component
	{
		internal Vector3 force;

		/// <summary>
		/// Only adds up force and never moves the body, unlike Unity, where force changes the
		/// body's velocity in the physics step.
		/// </summary>
		public void AddForce(Vector3 force) { this.force += force; }

		public override string ToString() { return "Rigidbody force " + force; }
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public bool enabled = true;

		public override string ToString() { return "SpriteRenderer " + (enabled ? "shown " : "hidden ") + color; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;

		public override string ToString() { return "TextMesh \"" + text + "\" " + color; }
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;

		public override string ToString() { return "GUITexture " + (enabled ? "shown " : "hidden ") + color; }
	}

	public class Light : Behaviour
	{
		public override string ToString() { return "Light " + (enabled ? "on" : "off"); }
	}

	public class ParticleSystem : Component
	{
		internal int plays;

		/// <summary>
		/// Only counts plays; unlike Unity, nothing is emitted.
		/// </summary>
		public void Play() { plays++; }

		public override string ToString() { return "ParticleSystem played " + plays + " times"; }
	}

	// Keeps the last trigger and state it was given.
	public class Animator : Behaviour
	{
		public float speed = 1;
		internal string trigger, state;

		/// <summary>
		/// Keeps the name only, unlike Unity, where a trigger drives the controller's state
		/// machine.
		/// </summary>
		public void SetTrigger(string name) { trigger = name; }
		public void Play(string stateName) { state = stateName; }

		public override string ToString() { return "Animator speed " + speed + ", trigger " + trigger + ", state " + state; }
	}

	public class AudioSource : Behaviour
	{
		internal bool playing;
		internal int plays;

		public bool isPlaying { get { return playing; } }

		public override bool enabled
		{
			get { return base.enabled; }
			set
			{
				base.enabled = value;
				if (!value) playing = false;
			}
		}

		public void Play()
		{
			if (!enabled) return;
			playing = true;
			plays++;
		}

		public void Stop() { playing = false; }

		public override string ToString() { return "AudioSource " + (enabled ? "" : "disabled ") + (playing ? "playing" : "stopped") + ", played " + plays + " times"; }
	}

	public class AnimationState
	{
		public float speed = 1;
		internal float time, length = 1;
		internal bool playing;
		internal List<(float time, string method)> events = new List<(float, string)>();

		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	// Clips with a length and events (time, method), as the scene gives them; a playing clip advances
	// by speed x deltaTime and sends each event it passes, either way, to its object.
	public class Animation : Behaviour
	{
		internal List<(string name, AnimationState state)> clips = new List<(string, AnimationState)>();
		internal bool playAutomatically;

		internal override void Copied()
		{
			var copies = new List<(string, AnimationState)>();
			foreach (var (name, s) in clips) copies.Add((name, new AnimationState { speed = s.speed, time = s.time, length = s.length, events = s.events }));
			clips = copies;
		}

		internal AnimationState AddClip(string name, float length, params (float, string)[] events)
		{
			AnimationState s = this[name];
			s.length = length;
			s.events.AddRange(events);
			return s;
		}

		public AnimationState this[string name]
		{
			// An unknown name adds a new empty clip of length 1, unlike Unity, which gives null.
			get
			{
				foreach (var clip in clips) if (clip.name == name) return clip.state;
				var made = new AnimationState();
				clips.Add((name, made));
				return made;
			}
		}

		public void Play()
		{
			if (clips.Count > 0) Play(clips[0].name);
		}

		public void Play(string name)
		{
			AnimationState chosen = this[name];
			foreach (var clip in clips) clip.state.playing = false;
			chosen.playing = true;
		}

		public void Stop()
		{
			foreach (var clip in clips)
			{
				clip.state.playing = false;
				clip.state.time = 0;
			}
		}

		internal void Advance(float deltaTime)
		{
			foreach (var clip in clips.ToArray())
			{
				AnimationState s = clip.state;
				if (!s.playing) continue;
				float from = s.time, to = Math.Clamp(from + s.speed * deltaTime, 0, s.length);
				s.time = to;
				foreach (var e in s.events)
				{
					if (s.speed > 0 ? e.time > from && e.time <= to : e.time < from && e.time >= to) Engine.Send(gameObject, e.method, null);
				}
				if ((s.speed > 0 && to >= s.length) || (s.speed < 0 && to <= 0))
				{
					s.playing = false;
					s.time = 0;
				}
			}
		}

		public override string ToString()
		{
			string text = "Animation";
			foreach (var clip in clips) text += " " + clip.name + (clip.state.playing ? " playing" : " stopped") + " at " + clip.state.normalizedTime.ToString("0.##") + " speed " + clip.state.speed;
			return text;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount = 1;

		public override string ToString() { return "Image fill " + fillAmount.ToString("0.##"); }
	}
}
