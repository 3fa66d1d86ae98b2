/*
 * Each frame, moves this object toward a point in the target's local space (height up, distance
 * behind or in front) and turns it to face the target. Position and rotation both step by a Lerp
 * or Slerp fraction, so the follow eases in rather than locking rigidly.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
		public Transform target;
        public float distance = 3f;
        public float height = 3f;
        public float damping = 5f;
        public bool smoothRotation = true;
        public bool followBehind = true;
        public float rotationDamping = 10f;
		
		void Update ()
        {
                Vector3 wantedPosition;
                if(followBehind)
                        wantedPosition = target.TransformPoint(0, height, -distance);
                else
                        wantedPosition = target.TransformPoint(0, height, distance);
		
                // The fraction is deltaTime*damping: at 60 fps with damping 5 it closes about 8%
                // of the gap per frame, and at 1 or more Lerp clamps and snaps.
                transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
		
                if (smoothRotation)
                {
                        Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
                        transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
                }
                else transform.LookAt (target, target.up);
		}
}
