/*
 * Each frame, sphere-casts from this object's position toward the player tank and fades out the
 * scenery in the way by lowering each hit material's "_AlphaC" value. Hit colliders are moved to
 * the ignore-scenery layer and tracked by collider, stamped with the last frame they were hit.
 * Tracked colliders not hit this frame fade back in. Once fully opaque, they return to the scenery
 * layer and are dropped.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;


// Fades out scenery obscuring the player's view
public class ManSceneryFade : Singleton.Manager<ManSceneryFade>
{
	private Transform myTransform;
	public float fadeToDistance = 0.03f;
	public float alphaFadeSpeed = 0.5f;


	/// <summary>
	/// Keyed by collider, so repeat hits update one entry rather than adding another.
	/// </summary>
	private Dictionary<Collider, MatAndFrame> materials = new Dictionary<Collider, MatAndFrame>();


	private struct MatAndFrame
	{
		public Material mat;
		public int frame;
		public float distance;
		public GameObject objectLayer;

		public MatAndFrame(Material material, int currentFrame, float dist, GameObject o)
		{
			mat = material;
			frame = currentFrame;
			distance = dist;
			objectLayer = o;
		}
	}


	void Awake()
	{
		myTransform = transform;
	}


	void Update()
	{
		if (Singleton.playerTank)
		{
			Vector3 toPlayer = Singleton.playerTank.boundsCentreWorld - myTransform.position;
			float distToPlayer = toPlayer.magnitude;
			// The radius is twice the tank bounds' half-diagonal, and the ray starts two radii
			// behind this position.
			float sphereRadius = Singleton.playerTank.blockBounds.extents.magnitude * 2f;

			Vector3 normToPlayer = toPlayer.normalized;
			Ray ray = new Ray(myTransform.position - normToPlayer * sphereRadius * 2f, normToPlayer);
			// The mask includes the ignore layer, so colliders already being faded keep being hit.
			RaycastHit[] hits = Physics.SphereCastAll(ray, sphereRadius, distToPlayer, Globals.inst.layerScenery.mask | Globals.inst.layerIgnoreScenery.mask);
			
			// Try to add all hit materials to the list for fading
			foreach (RaycastHit hit in hits)
			{
				MatAndFrame matAndFrame;
				if (materials.TryGetValue(hit.collider, out matAndFrame))
				{
					matAndFrame.frame = Time.frameCount;
					matAndFrame.distance = Vector3.Distance(myTransform.position, hit.point);
					materials[hit.collider] = matAndFrame;
				}
				else
				{
					// Looks in children first, then parents; a renderer whose material lacks
					// "_AlphaC" is never tracked.
					Renderer rend = hit.collider.GetComponentInChildren<Renderer>();
					if (!rend)
						rend = hit.collider.GetComponentInParents<Renderer>(false);
					
					if (rend && rend.material.HasProperty("_AlphaC"))
					{
						hit.collider.gameObject.layer = (int)Globals.inst.layerIgnoreScenery;
						materials.Add(hit.collider, new MatAndFrame(rend.material, Time.frameCount, Vector3.Distance(myTransform.position, hit.point), hit.collider.gameObject));				
					}
				}
			}

			// Fade each material
			for (int i = materials.Count - 1; i >= 0; i -= 1)
			{
				var pair = materials.ElementAt(i);
				float currentAlpha = pair.Value.mat.GetFloat("_AlphaC");
				if (pair.Value.frame == Time.frameCount)
				{
					// Fade out
					float alpha = Mathf.Clamp(Mathf.Max(currentAlpha - (Time.deltaTime * alphaFadeSpeed), distToPlayer * fadeToDistance), 0f, 1f);
					pair.Value.mat.SetFloat("_AlphaC", alpha);
				}
				else if (currentAlpha < 1f)
				{
					// Fade back in
					float alpha = Mathf.Clamp(currentAlpha + (Time.deltaTime * alphaFadeSpeed), 0f, 1f);
					pair.Value.mat.SetFloat("_AlphaC", alpha);
				}
				else
				{
					// restore layer and remove this material
					if (materials[pair.Key].objectLayer)
						materials[pair.Key].objectLayer.layer = (int)Globals.inst.layerScenery;
					materials.Remove(pair.Key);
				}		
			}
		}
	}
}
