// Stand-in for the EasyButton on-screen button plug-in: a finger released on an active button
// raises On_ButtonUp with the button's name.
using UnityEngine;

public class EasyButton : MonoBehaviour {
	public delegate void ButtonUpHandler(string buttonName);
	public static event ButtonUpHandler On_ButtonUp;

	public void ReleaseFinger() {
		if(gameObject.activeInHierarchy && On_ButtonUp != null) {
			On_ButtonUp(gameObject.name);
		}
	}
}
