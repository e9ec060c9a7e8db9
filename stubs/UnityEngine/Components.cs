// Stand-in for Unity: path following, animation playback, audio and the assets they use, without
// rendering or sound. Not Unity's own code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AnimationClip : Object
	{
		/// <summary>
		/// Seconds; set by the host, as the clip's keys would.
		/// </summary>
		public float length;
	}

	/// <summary>
	/// Moves its object straight toward the destination at speed, in scaled time, until within
	/// stoppingDistance, unless stopped.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool isStopped;
		public Vector3 destination;
		bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }

		void Update()
		{
			if (!hasPath || isStopped) return;
			if (Vector3.Distance(transform.position, destination) <= stoppingDistance) return;
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float time;
		public float length;
		internal bool playing;
	}

	/// <summary>
	/// Play runs the named clip until its length has passed, at its state's speed (backward from
	/// its end at a negative speed).
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState { name = name };
					states[name] = s;
				}
				return s;
			}
		}

		public void AddClip(AnimationClip clip, string newName) { this[newName].length = clip.length; }

		public bool Play(string name)
		{
			foreach (AnimationState s in states.Values) s.playing = false;
			this[name].playing = true;
			return true;
		}

		public bool IsPlaying(string name)
		{
			AnimationState s;
			return states.TryGetValue(name, out s) && s.playing;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; }
		}

		void Update()
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += Time.deltaTime * s.speed;
				if (s.time > s.length || s.time < 0)
				{
					s.playing = false;
					s.time = 0;
				}
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip lastOneShot;
		bool playing;
		bool paused;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; paused = false; }
		public void Stop() { playing = false; paused = false; }

		public void Pause()
		{
			if (playing) { playing = false; paused = true; }
		}

		public void UnPause()
		{
			if (paused) { playing = true; paused = false; }
		}

		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}
}
