using System;
using UnityEngine;

[Serializable]
public class BulletHitCheck : MonoBehaviour
{
	public virtual void Update()
	{
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		RaycastHit hit;
		if (Physics.Raycast(transform.position, direction, out hit, 0.2f))
		{
			// Reads the hole mask the painter assigned; a hit without a renderer or without
			// "_SliceGuide" on its material is left alone.
			Renderer renderer = hit.transform.GetComponent<Renderer>();
			Texture2D tex = renderer == null ? null : (Texture2D)renderer.material.GetTexture("_SliceGuide");
			if (tex == null)
			{
				return;
			}
			Vector2 pixelUV = hit.textureCoord;
			pixelUV.x *= tex.width;
			pixelUV.y *= tex.height;
			Color color = tex.GetPixel((int)pixelUV.x, (int)pixelUV.y);
			// Black marks a painted hole, so the bullet's collider becomes a trigger and passes
			// through; anywhere else it collides again.
			if (color.grayscale == 0)
			{
				GetComponent<Collider>().isTrigger = true;
			}
			else
			{
				GetComponent<Collider>().isTrigger = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
