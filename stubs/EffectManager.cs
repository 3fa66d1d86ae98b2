// Stand-in for the TextFx text-effect renderer: it keeps the text that the label shows and
// renders nothing.
using UnityEngine;

public class EffectManager : MonoBehaviour {
	public string Text = "";

	public void PlayAnimation(int index) {
	}
}
