/*
 * A monster that sways around a point above its spawn. Every 2 seconds it picks a new target and
 * eases toward it each frame by the fraction ratio. It destroys itself after 20 seconds.
 */
using System;
using UnityEngine;

public class Werewolf : BaseMonster {
	private Vector3 origin;
	private Vector3 target;
	
	public float walkSpeed = 1.5f;
	public float ratio = 0.01f;
	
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
		if (GetComponent<BoxCollider>() == null) {
			Debug.LogError("Werewolf - Monster must have an box collider attached");
		}
		
		if (GetComponent<Rigidbody>() == null) {
			Debug.LogError("Werewolf - Monster must have a rigidbody attached");
		}
		
		origin = transform.position;
		InvokeRepeating("ChangeTarget", 0.01f, 2f);	
		
		Invoke("DeleteMe", 20);
	}

	void DeleteMe() {
		Destroy(gameObject);
	}

	void Update() {
		transform.position = Vector3.Lerp(transform.position, target, ratio);
	}

	void FixedUpdate() {
	}

	void ChangeTarget() {
		float xOffset = UnityEngine.Random.Range(-1f, 1f);
		// walkSpeed is added to y as a fixed offset: with the default 1.5, every target sits 1.5
		// units above origin, while x varies within origin.x ±1.
		target = new Vector3(origin.x + xOffset, origin.y + walkSpeed, origin.z);
	}
}
