/*
 * A monster that moves left at walkSpeed while bobbing on a sine wave between its starting height
 * and start plus maxUpDown. It destroys itself 20 seconds after Start.
 */
using UnityEngine;

[AddComponentMenu("ToC/Monster/Dragon")]
public class Dragon : BaseMonster {
	// Exposed properties
	public float walkSpeed = 1.5f;

	public float maxUpDown = 1.5f;
	public float jumpSpeed = 5f;
	
	// internal Variables
	protected float angle = -90F;
	protected float degToRad = Mathf.Deg2Rad;
	protected float start = 1f;

	public override int KillValue {
		get{ return 20; }
	}

	protected override void onCollisionWithProjectile() {
	}

	protected override void onCollisionWithPlayer() {
	}

	protected override void onStart() {
	}
	
	
	// Use this for initialization
	void Start () {
		if (GetComponent<BoxCollider>() == null) {
			Debug.LogError("Dragon - Monster must have an box collider attached");
		}
		
		if (GetComponent<Rigidbody>() == null) {
			Debug.LogError("Dragon - Monster must have a rigidbody attached");
		}
		
		start = transform.localPosition.y;

		Invoke("DeleteMe", 20);
	}

	void DeleteMe() {
		Destroy(gameObject);
	}
	
	void FixedUpdate() {
		transform.Translate(Vector3.left * Time.deltaTime * walkSpeed);

		angle += jumpSpeed * Time.deltaTime;
		// Wrapping keeps angle in the range -90 to 270; at jumpSpeed 5 degrees per second, one
		// full bob takes 72 seconds.
		if(angle > 270) {
			angle -= 360;
		}
		
		// (1 + sin)/2 maps the wave to 0..1. At angle -90 the result is y = start, and at angle 90
		// it is start + maxUpDown, so the dragon never dips below its spawn height.
		transform.localPosition = new Vector3(transform.localPosition.x, start + maxUpDown * (1 + Mathf.Sin( angle*degToRad ))/2, transform.localPosition.z);
	}
}
