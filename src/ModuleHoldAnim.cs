/*
 * Drives scripted scale and movement animations on held items. StartAnimation picks the Animation
 * configured for the given AnimType by index, records the start time and origin, and ticks once.
 * Update ticks every running animation each frame. When an animation reaches progress 1, Update
 * removes it, restores unit scale and sends AnimCompleteEvent. Detach and recycle drop all running
 * animations after restoring scale, and detach also re-enables colliders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(ModuleHolding))]
public class ModuleHoldAnim : Module
{
	public enum AnimType
	{
		Consume,
		PopIn,
		Launch,
		PreLaunch
	}

	[Serializable]
	public class Animation
	{
		public AnimationCurve movementCurveY;

		public AnimationCurve scalingCurve;

		public float scaleMax;

		public float movementMax;

		public bool useInterpMoveCurve;

		public AnimationCurve interpMovementCurve;

		public float duration = 1f;

		public bool lerpMovement = true;

		public bool disableCollision = true;

		/// <summary>
		/// Assigned from the array index in OnPool, so the animations array must follow the
		/// AnimType order.
		/// </summary>
		public AnimType type { get; set; }

		public Animation Clone()
		{
			// MemberwiseClone is shallow, so the clone shares its AnimationCurve objects with the
			// original.
			return MemberwiseClone() as Animation;
		}
	}

	private struct AnimInProgress
	{
		public Animation animation;

		public Visible item;

		public Collider mainCollider;

		private Vector3 originLocal;

		private Transform originXform;

		private float startTime;

		public AnimInProgress(Animation a, Visible i, Vector3 origin, Transform xform)
		{
			animation = a;
			item = i;
			originXform = xform;
			// Stored in block-local space so the target point moves with the block during the
			// animation.
			originLocal = xform.InverseTransformPoint(origin);
			startTime = Time.time;
			mainCollider = null;
			if (animation.disableCollision)
			{
				// Only the first collider found in the item's hierarchy is toggled.
				mainCollider = i.GetComponentsInChildren<Collider>().FirstOrDefault();
			}
		}

		public bool Tick()
		{
			// Example: duration 2 with 0.5 seconds elapsed gives 0.25. Progress is not clamped, so
			// a late frame evaluates the curves past 1.
			float progress = (Time.time - startTime) / animation.duration;
			if (animation.disableCollision && mainCollider)
			{
				mainCollider.enabled = progress >= 1f;
			}
			if (animation.scaleMax != 0f)
			{
				float scale = animation.scalingCurve.Evaluate(progress) * animation.scaleMax;
				// Keeps scale at 0.001 or more so the item never collapses to zero size.
				scale = Mathf.Max(scale, k_ScaleEpsilon);
				item.trans.localScale = Vector3.one * scale;
			}
			if (animation.movementMax != 0f)
			{
				float height = animation.movementCurveY.Evaluate(progress) * animation.movementMax;
				Vector3 position = originXform.TransformPoint(originLocal + Vector3.up * height);
				if (animation.useInterpMoveCurve)
				{
					// Lerping from the current position each frame eases the item toward the
					// target instead of placing it exactly on the curve.
					item.centrePosition = Vector3.Lerp(item.centrePosition, position, animation.interpMovementCurve.Evaluate(progress));
				}
				else if (animation.lerpMovement)
				{
					item.centrePosition = Vector3.Lerp(item.centrePosition, position, progress);
				}
				else
				{
					item.centrePosition = position;
				}
			}
			return progress >= 1f;
		}

		/// <summary>
		/// Applies only the scaling curve at the given parameter and leaves position and collider
		/// untouched.
		/// </summary>
		public void ForceFrame(float param)
		{
			if (animation.scaleMax != 0f)
			{
				float scale = animation.scalingCurve.Evaluate(param) * animation.scaleMax;
				scale = Mathf.Max(scale, k_ScaleEpsilon);
				item.trans.localScale = Vector3.one * scale;
			}
		}
	}

	private const float k_ScaleEpsilon = 0.001f;

	public Event<AnimType, Visible> AnimCompleteEvent;

	/// <summary>
	/// Sized by the number of AnimType values, which is four.
	/// </summary>
	public Animation[] animations = new Animation[NumAnimTypes];

	private List<AnimInProgress> currentAnims = new List<AnimInProgress>(5);

	public static int NumAnimTypes
	{
		get
		{
			return Enum.GetValues(typeof(AnimType)).Length;
		}
	}

	public bool IsAnimating
	{
		get
		{
			return currentAnims.Count != 0;
		}
	}

	public void StartAnimation(AnimType type, Visible item, Vector3 originPoint)
	{
		AnimInProgress animInProgress = new AnimInProgress(animations[(int)type], item, originPoint, block.trans);
		currentAnims.Add(animInProgress);
		// Applies the starting pose in the same frame; the return value is ignored, so even an
		// instant animation completes only in Update.
		animInProgress.Tick();
	}

	public bool ItemIsAnimating(Visible item)
	{
		return currentAnims.Any((AnimInProgress a) => a.item == item);
	}

	private void OnDetach()
	{
		foreach (AnimInProgress currentAnim in currentAnims)
		{
			currentAnim.item.trans.localScale = Vector3.one;
			if (currentAnim.mainCollider)
			{
				currentAnim.mainCollider.enabled = true;
			}
		}
		currentAnims.Clear();
	}

	private ComponentPool.PoolDelegates OnPool()
	{
		block.DetachEvent += OnDetach;
		for (int i = 0; i < animations.Length; i++)
		{
			animations[i].type = (AnimType)i;
		}
		return new ComponentPool.PoolDelegates(OnSpawn, OnRecycle);
	}

	private void OnSpawn()
	{
		currentAnims.Clear();
	}

	private void OnRecycle()
	{
		foreach (AnimInProgress currentAnim in currentAnims)
		{
			currentAnim.item.trans.localScale = Vector3.one;
		}
		currentAnims.Clear();
	}

	private void Update()
	{
		// Iterating backwards keeps RemoveAt from skipping the next entry.
		for (int i = currentAnims.Count - 1; i >= 0; i--)
		{
			AnimInProgress animInProgress = currentAnims[i];
			if (animInProgress.Tick())
			{
				currentAnims.RemoveAt(i);
				animInProgress.item.trans.localScale = Vector3.one;
				// Sent after removal, so handlers see ItemIsAnimating as false and may start a new
				// animation on the item.
				AnimCompleteEvent.Send(animInProgress.animation.type, animInProgress.item);
			}
		}
	}
}
