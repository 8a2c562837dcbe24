// Small working replacement for the anti-cheat toolkit (ObscuredInt, ObscuredCheatingDetector): values kept encrypted beside a plain honeypot copy; a mismatch calls the detector's callback.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes {
	public struct ObscuredInt {
		static Random keys = new Random();

		public int currentCryptoKey;
		public int hiddenValue;	// value ^ currentCryptoKey
		public int fakeValue;	// honeypot: the plain copy a memory editor finds

		ObscuredInt(int value){
			currentCryptoKey = keys.Next();
			hiddenValue = value ^ currentCryptoKey;
			fakeValue = value;
		}

		public static implicit operator ObscuredInt(int value){
			return new ObscuredInt(value);
		}

		// default(ObscuredInt) has key 0 and value 0
		public static implicit operator int(ObscuredInt value){
			int plain = value.hiddenValue ^ value.currentCryptoKey;
			if(plain != value.fakeValue) CodeStage.AntiCheat.Detectors.ObscuredCheatingDetector.Detected();
			return plain;
		}

		public override string ToString(){
			return ((int)this).ToString();
		}
	}
}

namespace CodeStage.AntiCheat.Detectors {
	public class ObscuredCheatingDetector {
		static Action callback;
		static bool running;

		public static void StartDetection(Action detectionCallback){
			callback = detectionCallback;
			running = true;
		}

		// a cheat found: the callback once, then detection stops
		internal static void Detected(){
			if(!running) return;
			running = false;
			if(callback != null) callback();
		}
	}
}
