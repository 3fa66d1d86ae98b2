/*
 * Enables the device gyroscope once, when this component starts.
 */
using UnityEngine;

public class GyroscopeController : MonoBehaviour {
    
    public GameObject player;
    /// <summary>
    /// Left is positive x and right negative, the same sides as PlayerController's lanes.
    /// </summary>
    public float borderLeft = 2f;
    public float borderRight = -2f;

    protected void Start()
    {
        Input.gyro.enabled = true;

    }
 
    protected void Update ()
    {
	}
}
