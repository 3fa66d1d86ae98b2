/*
 * The simplest monster: it walks left at walkSpeed every physics step and destroys itself 20
 * seconds after Start. It is worth 10 per kill.
 */
using UnityEngine;

[AddComponentMenu("ToL/Monster/Orc")]
public class Orc : BaseMonster {
	// Exposed properties
	public float walkSpeed = 1.5f;

	public override int KillValue {
		get{ return 10; }
	}

	protected override void onCollisionWithProjectile() {
	}

	protected override void onCollisionWithPlayer() {
	}

	protected override void onStart() {
	}

	// Use this for initialization
	void Start () {
		// A missing collider or rigidbody is only logged; the orc still moves and expires as
		// normal.
		if (GetComponent<BoxCollider>() == null) {
			Debug.LogError("Orc - Monster must have an box collider attached");
		}
		
		if (GetComponent<Rigidbody>() == null) {
			Debug.LogError("Orc - Monster must have a rigidbody attached");
		}
		
		Invoke("DeleteMe", 20);
	}

	void DeleteMe() {
		Destroy(gameObject);
	}

	void FixedUpdate() {
		// Translate works in local space by default, so "left" follows the orc's rotation; at 1.5
		// units per second it covers 30 units in its 20 s life.
		transform.Translate(Vector3.left * Time.deltaTime * walkSpeed);
	}
}
