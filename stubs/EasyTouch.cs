// Stand-in for the EasyTouch gesture plug-in: turns a finger's movement across the screen into
// the swipe events.
using System;
using UnityEngine;

public class Gesture {
	public EasyTouch.SwipeType swipe;
}

public class EasyTouch : MonoBehaviour {
	public enum SwipeType {
		None = 0,
		Left = 1,
		Right = 2,
		Up = 3,
		Down = 4,
	}

	public delegate void SwipeHandler(Gesture gesture);
	public static event SwipeHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeHandler On_SwipeEnd;

	/// <summary>
	/// The larger axis of the movement decides the direction; screen y grows upward.
	/// </summary>
	public void Swipe(float startX, float startY, float endX, float endY) {
		float dx = endX - startX;
		float dy = endY - startY;
		Gesture gesture = new Gesture();
		if(Math.Abs(dx) > Math.Abs(dy)) {
			gesture.swipe = dx > 0f ? SwipeType.Right : SwipeType.Left;
		} else {
			gesture.swipe = dy > 0f ? SwipeType.Up : SwipeType.Down;
		}
		if(On_SwipeStart != null) On_SwipeStart(gesture);
		if(On_Swipe != null) On_Swipe(gesture);
		if(On_SwipeEnd != null) On_SwipeEnd(gesture);
	}
}
