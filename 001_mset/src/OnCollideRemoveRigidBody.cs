/*
 * On collision, destroys this object's rigidbody and collider, ending its physics.
 */
using UnityEngine;

public class OnCollideRemoveRigidBody : MonoBehaviour {

	void OnCollisionEnter(Collision collision)
	{
		Destroy(this.rigidbody);
		Destroy(this.collider);
	}
}
