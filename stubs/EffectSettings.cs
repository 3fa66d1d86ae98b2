// Stand-in for the projectile effect's settings: only the GameObject the effect flies to.
using UnityEngine;

public class EffectSettings : MonoBehaviour {
	public GameObject Target;
}
