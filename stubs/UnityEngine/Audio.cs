// Stand-in for the Unity engine (plain stand-in, not a rebuild): AudioSource (no sound: plays are timed and printed) and Animation.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute, loop, playOnAwake = true;
		public float panLevel = 1f;
		bool playing;
		double started;

		// From Play until the clip's length of game time has passed; a looping one until Stop.
		public bool isPlaying {
			get { return playing && clip != null && (loop || Engine.time - started < clip.length - 1e-6); }
		}

		public void Play(){
			if (clip == null) return;
			playing = true;
			started = Engine.time;
			if (!mute) Engine.print("sound: " + clip.name);
		}

		public void Stop(){
			playing = false;
		}

		void OnEnable(){
			if (playOnAwake) Play();
		}
	}

	public class Animation : Behaviour {
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play(){
			playing = true;
		}

		public void Stop(){
			playing = false;
		}
	}
}
