// Stand-in for the Unity engine (not the engine itself): its plain value types and small classes.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>Nothing is rendered, so a rotation keeps no angles.</summary>
	public struct Quaternion {
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion ();
		}
	}

	/// <summary>Nothing is laid out, so only the width is kept.</summary>
	public struct Rect {
		public float width;

		public Rect (float x, float y, float width, float height) {
			this.width = width;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	/// <summary>Art is not loaded here: a sprite is a blank placeholder with a name.</summary>
	public class Sprite : Object {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class MissingReferenceException : Exception {
	}
}
