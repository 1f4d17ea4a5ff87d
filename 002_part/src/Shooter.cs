/*
 * Spawns a copy of the bullet prefab at this object's position and rotation on each Space press
 * and launches it forward at 5 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class Shooter : MonoBehaviour
{
	public Transform bullet;

	public virtual void Update()
	{
		if (Input.GetKeyDown("space"))
		{
			Transform projectile = Instantiate(bullet, transform.position, transform.rotation);
			projectile.GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward * 5);
		}
	}

	public virtual void Main()
	{
	}
}
