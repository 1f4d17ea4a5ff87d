/*
 * Keeps a 32x32 hole mask for this object as its material's "_SliceGuide" texture, where white is
 * solid and black is a hole. A and D tilt the object about its X axis. Holding the left mouse
 * button over this object's MeshCollider blackens the texel under the cursor, or whitens it with
 * Left Shift, and a line is drawn to the hit point only in frames where a texel changes.
 */
using System;
using UnityEngine;

[Serializable]
public class mHolePainter2 : MonoBehaviour
{
	public Transform holefx;

	private Texture2D texture;

	public virtual void Start()
	{
		// The material gets this same texture object, so later SetPixel and Apply calls on it show
		// on the material.
		texture = new Texture2D(32, 32);
		GetComponent<Renderer>().material.SetTexture("_SliceGuide", texture);
		int height = 0;
		while (height < texture.height)
		{
			int width = 0;
			while (width < texture.width)
			{
				texture.SetPixel(width, height, Color.white);
				width++;
			}
			height++;
		}
		texture.Apply();
	}

	public virtual void Update()
	{
		if (Input.GetKey("a"))
		{
			transform.Rotate(new Vector3(30, 0, 0) * Time.deltaTime);
		}
		if (Input.GetKey("d"))
		{
			transform.Rotate(new Vector3(-30, 0, 0) * Time.deltaTime);
		}
		LineRenderer lineRenderer = transform.GetComponent<LineRenderer>();
		// Both ends at the camera hide the line each frame unless a texel is changed below.
		lineRenderer.SetPosition(0, Camera.main.transform.position);
		lineRenderer.SetPosition(1, Camera.main.transform.position);
		if (Input.GetMouseButton(0))
		{
			RaycastHit hit;
			if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				return;
			}
			Renderer renderer = hit.collider.GetComponent<Renderer>();
			MeshCollider collider = hit.collider as MeshCollider;
			// textureCoord is only filled in for MeshCollider hits, so other colliders are
			// skipped, and so are other objects, which this mask does not cover.
			if (renderer == null || renderer.sharedMaterial == null || texture == null || collider == null || collider.gameObject != gameObject)
			{
				return;
			}
			Vector2 pixelUV = hit.textureCoord;
			// Example: textureCoord (0.5, 0.25) becomes (16, 8), and the casts truncate it to
			// column 16, row 8.
			pixelUV.x *= texture.width;
			pixelUV.y *= texture.height;
			if (Input.GetKey(KeyCode.LeftShift))
			{
				// Only a black texel is restored, so Shift over solid texels skips Apply.
				Color color = texture.GetPixel((int)pixelUV.x, (int)pixelUV.y);
				if (color.grayscale == 0)
				{
					lineRenderer.SetPosition(0, Camera.main.transform.position + new Vector3(0, -0.2f, 0));
					lineRenderer.SetPosition(1, hit.point);
					texture.SetPixel((int)pixelUV.x, (int)pixelUV.y, Color.white);
					texture.Apply();
				}
			}
			else
			{
				Color color = texture.GetPixel((int)pixelUV.x, (int)pixelUV.y);
				if (color.grayscale > 0)
				{
					lineRenderer.SetPosition(0, Camera.main.transform.position + new Vector3(0, -0.2f, 0));
					lineRenderer.SetPosition(1, hit.point);
					texture.SetPixel((int)pixelUV.x, (int)pixelUV.y, Color.black);
					texture.Apply();
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
