using UnityEngine;

[AddComponentMenu("ToL/PowerUp")]

public class PowerUp : MonoBehaviour
{

    public PowerUpType typeOfPowerUp;


	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
        // Spins about y at 50 degrees per second, independent of frame rate.
        transform.Rotate(Vector3.up * Time.deltaTime * 50);
    }
}
