/*
 * A monster that hovers around its spawn point. Every 2 seconds it picks a random target within ±1
 * unit of origin in x and y, and it eases toward that target each frame. It destroys itself after
 * 20 seconds.
 */
using System;
using UnityEngine;

[AddComponentMenu("ToL/Monster/Ghost")]
public class Ghost : BaseMonster {
	private Vector3 origin;
	private Vector3 target;

	public float ratio = 0.01f;
	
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
			Debug.LogError("Ghost - Monster must have an box collider attached");
		}
		
		if (GetComponent<Rigidbody>() == null) {
			Debug.LogError("Ghost - Monster must have a rigidbody attached");
		}
		
		origin = transform.position;
		InvokeRepeating("ChangeTarget", 0.01f, 2f);	
		
		Invoke("DeleteMe", 20);
	}

	void DeleteMe() {
		Destroy(gameObject);
	}

	void Update() {
		// Each frame closes the fraction ratio of the remaining gap, giving an ease-out; with
		// 0.01, about 1% per frame, so speed depends on frame rate.
		transform.position = Vector3.Lerp(transform.position, target, ratio);
	}

	void ChangeTarget() {
		float xOffset = UnityEngine.Random.Range(-1f, 1f);
		float yOffset = UnityEngine.Random.Range(-1f, 1f);
		target = new Vector3(origin.x + xOffset, origin.y + yOffset, origin.z);
	}
}
