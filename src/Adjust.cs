/*
 * Converts layout numbers on a grid into pixels, so GUI rectangles scale with the current screen
 * size.
 */
using UnityEngine;

public class Adjust : MonoBehaviour {

	/// <summary>
	/// Uses the height for both sides so chips stay square. For example, setSquare(2, 16) on a
	/// 1080-pixel screen gives 135.
	/// </summary>
	public static float setSquare ( float minSize, float maxSize ) {
				return  (Screen.height/ maxSize * minSize);
	}

	public static float setX ( float minSize, float maxSize ) {
				return (Screen.width/maxSize * minSize);
	}

	public static float setY ( float minSize, float maxSize ) {
				return (Screen.height/maxSize * minSize);
	}
	
	public static float setWidth( float minSize, float maxSize ) {
				return (Screen.width/maxSize * minSize);
	}
	
	public static float setHeight( float minSize, float maxSize ) {
				return (Screen.height/maxSize * minSize);
	}
}
