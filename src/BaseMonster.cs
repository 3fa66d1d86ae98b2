/*
 * Declares what every monster must supply: a fixed kill value and three hook methods for
 * projectile hits, player hits and start.
 */
using UnityEngine;

public abstract class BaseMonster : MonoBehaviour {

	public abstract int KillValue {
		get;
	}

	protected abstract void onCollisionWithProjectile();
	protected abstract void onCollisionWithPlayer();
	protected abstract void onStart();
}
