// A stand-in for the Unity engine: legacy Animation and the Animator. Clips move nothing; each has
// a length and at most one event, a method called on the object's scripts when the clip ends.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class AnimationClip : Object
	{
		public float length;
		public string endEvent;

		public AnimationClip(string name, float length, string endEvent = null)
		{
			this.name = name;
			this.length = length;
			this.endEvent = endEvent;
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal float time;
		public float speed = 1f;

		public float normalizedTime { get { return time / clip.length; } set { time = value * clip.length; } }

		internal bool ended { get { return speed < 0f ? time <= 0f : time >= clip.length; } }
	}

	public class Animation : Component
	{
		public AnimationClip clip;
		public bool playAutomatically;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public bool Play() { return Play(clip.name); }

		/// <summary>Plays the clip in place of any other; a clip already playing goes on.</summary>
		public bool Play(string animation)
		{
			if (playing == animation)
				return true;
			var state = states[animation];
			if (state.ended)
				state.time = state.speed < 0f ? state.clip.length : 0f;
			playing = animation;
			Engine.Say("animation " + name + ": " + animation + (state.speed < 0f ? " backwards" : ""));
			return true;
		}

		internal override void Advance()
		{
			if (playing == null)
				return;
			var state = states[playing];
			state.time += Time.deltaTime * state.speed;
			if (!state.ended)
				return;
			playing = null;
			if (state.clip.endEvent != null)
				Engine.Send(gameObject, state.clip.endEvent);
		}

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { clip = s.Value.clip, time = s.Value.time, speed = s.Value.speed });
			return copy;
		}
	}

	public enum AnimatorUpdateMode { Normal, UnscaledTime }

	public class Animator : Behaviour
	{
		public AnimatorUpdateMode updateMode;
		Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
		AnimationClip playing;
		float time;

		/// <summary>Host side: a state of the controller, played by its clip.</summary>
		public void AddState(AnimationClip clip)
		{
			states[clip.name] = clip;
		}

		public void Play(string stateName)
		{
			Engine.Say("animator " + name + ": " + stateName);
			states.TryGetValue(stateName, out playing);
			time = 0f;
		}

		public void SetTrigger(string name)
		{
			Engine.Say("animator " + this.name + ": trigger " + name);
		}

		// There is no state machine here for a bool to steer.
		public void SetBool(string name, bool value) { }

		internal override void Advance()
		{
			if (playing == null)
				return;
			time += updateMode == AnimatorUpdateMode.UnscaledTime ? Engine.FrameTime : Time.deltaTime;
			if (time < playing.length)
				return;
			var ended = playing;
			playing = null;
			if (ended.endEvent != null)
				Engine.Send(gameObject, ended.endEvent);
		}
	}
}
