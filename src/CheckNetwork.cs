/*
 * Decides once, at start, whether the device is online and exposes the answer through the static
 * checkOnlineStatus. A coroutine pings a fixed host and polls every 0.1 seconds until the ping
 * finishes or `seconds` elapse. It records the result, then checks
 * Application.internetReachability, and that check sets the final value. The two GUIText fields
 * mirror the same message, which is verbose only when setDebug is set.
 */
using UnityEngine;
using System.Collections;

public class CheckNetwork : MonoBehaviour {

	public GUIText status;
	public GUIText shade;
	public float seconds;
	public bool setDebug;
	/// <summary>
	/// This is static, so every caller shares one value. It stays false until the coroutine
	/// finishes.
	/// </summary>
	private static bool isOnline;

	void Start () {
		isOnline = false;
		StartCoroutine(CheckConnectionToMasterServer());
	}
	
	public static bool checkOnlineStatus(){
		return isOnline;
	}
	
	//https://docs.unity3d.com/ScriptReference/Ping-isDone.html
	IEnumerator CheckConnectionToMasterServer() {
		Ping pingMasterServer = new Ping("8.8.8.8");
		Debug.Log(pingMasterServer.ip);
		
		float startTime = Time.time;
		
		// Say `seconds` is 2. The loop exits at about 2 seconds even if the ping never completes,
		// and the result then counts as offline.
		while (!pingMasterServer.isDone && Time.time < startTime + seconds){
			
			if(setDebug == true) {
				status.text = "Check connection status...";
				shade.text = status.text;
			}
			
			yield return new WaitForSeconds(0.1f);
		}
		
		if (pingMasterServer.isDone) {
			if(setDebug == true) {
				print("ONLINE");
				status.text = "Connection online.";
				shade.text = status.text;
			} else {
				// Without debug, the status text is only a dot, so no connection state is shown.
				status.text = ".";
				shade.text = status.text;
			}
			
			isOnline = true;
		} else {
			if(setDebug == true) {
				print("OFFLINE");
				status.text = "Connection offline.";
				shade.text = status.text;
			} else {
				status.text = ".";
				shade.text = status.text;
			}
			
			isOnline = false;
		}
		
		// This switch runs after the ping check and always overwrites isOnline. Reachability
		// therefore wins whenever the two disagree.
		switch (Application.internetReachability) {
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			if(setDebug == true) {
				print("ONLINE (LAN)");
				status.text = "Connection online. (LAN)";
				shade.text = status.text;
			} else {
				status.text = ".";
				shade.text = status.text;
			}
			
			isOnline = true;
			break;
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			if(setDebug == true) {
				print("ONLINE (Data Network)");
				status.text = "Connection online. (Data Network)";
				shade.text = status.text;
			} else {
				status.text = ".";
				shade.text = status.text;
			}
			
			isOnline = true;
			break;
		default:
			if(setDebug == true) {
				print("OFFLINE");
				status.text = "Connection offline.";
				shade.text = status.text;
			} else {
				status.text = ".";
				shade.text = status.text;
			}
			
			isOnline = false;
			break;
		}
	}
	
} /* CheckNetwork.cs */
