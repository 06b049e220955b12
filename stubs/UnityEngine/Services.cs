// Stand-in for the Unity engine (not the engine itself): time, randomness, logging, the application, saved settings and the network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine {

	public static class Time {
		public static float time {
			get { return Engine.Time; }
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random (int.Parse (Environment.GetEnvironmentVariable ("RANDOM_SEED") ?? Environment.TickCount.ToString ()));

		public static void Seed (int seed) {
			generator = new System.Random (seed);
		}

		/// <summary>From min up to, not including, max.</summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Mathf {
		public static float PingPong (float t, float length) {
			t %= length * 2f;
			return length - Math.Abs (t - length);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.RequestLoad (name);
		}

		public static bool isLoadingLevel {
			get { return Engine.IsLoading; }
		}

		public static void Quit () {
			Engine.HasQuit = true;
		}

		/// <summary>On a local network when an interface other than loopback is up.</summary>
		public static NetworkReachability internetReachability {
			get {
				if (Engine.Reachability.HasValue) {
					return Engine.Reachability.Value;
				}
				bool up = NetworkInterface.GetAllNetworkInterfaces ().Any (n => n.OperationalStatus == OperationalStatus.Up
					&& n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
				return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}
	}

	/// <summary>Kept as KEY=value lines in the file that Engine.PrefsFile names.</summary>
	public static class PlayerPrefs {
		private static Dictionary<string, int> values;
		private static string loadedFrom;

		private static Dictionary<string, int> Values () {
			if (values == null || loadedFrom != Engine.PrefsFile) {
				loadedFrom = Engine.PrefsFile;
				values = new Dictionary<string, int> ();
				if (File.Exists (loadedFrom)) {
					foreach (string line in File.ReadAllLines (loadedFrom)) {
						string[] pair = line.Split ('=');
						values [pair [0]] = int.Parse (pair [1]);
					}
				}
			}
			return values;
		}

		public static int GetInt (string key) {
			int value;
			return Values ().TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Values () [key] = value;
			File.WriteAllLines (loadedFrom, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>Pings Engine.PingAddress, whatever address it is given, and waits up to a second for the answer.</summary>
	public class Ping {
		public readonly string ip;
		public readonly bool isDone;

		public Ping (string address) {
			ip = Engine.PingAddress;
			try {
				isDone = new System.Net.NetworkInformation.Ping ().Send (ip, 1000).Status == IPStatus.Success;
			} catch (Exception e) {
				Debug.Log (e.Message);
			}
		}
	}
}
