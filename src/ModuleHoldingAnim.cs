using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(ModuleHoldingBeam))]
public class ModuleHoldingAnim : MonoBehaviour
{
    // if a start and end scale are within this distance, don't interpolate
    private const float k_ScaleEpsilon = 0.001f;
    
    public enum AnimType
    {
        Consume,
        PopIn,
        Launch
    }

    public static int NumAnimTypes
    {
        // Sizes the animations array, so its slots line up with the AnimType values used as
        // indices.
        get { return Enum.GetValues(typeof(AnimType)).Length; }
    }

    [Serializable]
    public class Animation
    {
        public float duration = 1f;

        public AnimationCurve movementCurveY;

        // note - just scales item visible component, not any block scale
        public AnimationCurve scalingCurve;

        public float scaleMax;
        public float movementMax;

        public bool lerpMovement = true;

        public bool killWhenFinished;
    }

    // used to keep track of how far along in the anim a single instance is
    private struct AnimInProgress
    {
        public Animation animation;
        public ModuleHoldingBeam.HeldItem item;

        // absolute position of the item we're animating
        private Vector3 originPoint;

        // for timer purposes
        private float startTime;

        public AnimInProgress(Animation a, ModuleHoldingBeam.HeldItem i, Vector3 origin)
        {
            animation = a;
            item = i;
            originPoint = origin;
            startTime = Time.time;
        }
        // ticks the timer, do the effect, returns true when done
        public bool Tick()
        {
            // calculate % progress
            float param = (Time.time - startTime) / animation.duration;

            // animate scale
            if (animation.scaleMax != 0f)
            {
                // scale between originally-set scale multiplied by a certain amount
                //      figure out this amount through curve
                float combinedScale = animation.scalingCurve.Evaluate(param) * animation.scaleMax;
                
                // set lower limits on the scale percentage to avoid exploding everything
                combinedScale = Mathf.Max(combinedScale, k_ScaleEpsilon);

                item.visible.trans.localScale = Vector3.one * combinedScale;
            }

            // animate movement
            if (animation.movementMax != 0f)
            {
                // calculate new visual position
                float yOff = animation.movementCurveY.Evaluate(param) * animation.movementMax;

                // inital position + vertical offset
                Vector3 combinedPosition = this.originPoint + (Vector3.up * yOff);

                /* some animation shouldn't lerp to the final position,eg, consuming animations need accurate 
                    positioning in relation to the hole they're going into. interpolating, especially at higher
                    scales, causes issues as the end of interpolation starts to set position. */
                if (animation.lerpMovement)
                {
                    // interpolate between the final and original position
                    item.visible.centrePosition = Vector3.Lerp(item.visible.centrePosition, combinedPosition, param);
                }
                else
                {
                    item.visible.centrePosition = combinedPosition;
                }
            }

            // finish up
            return param >= 1f;
        }

        // force a specific frame of the animation, useful only for animations with animated scale
        public void ForceFrame(float param)
        {
            if (animation.scaleMax != 0f)
            {
                // scale between originally-set scale multiplied by a certain amount
                //      figure out this amount through curve
                float combinedScale = animation.scalingCurve.Evaluate(param) * animation.scaleMax;

                // set lower limits on the scale percentage to avoid exploding everything
                combinedScale = Mathf.Max(combinedScale, k_ScaleEpsilon);

                item.visible.trans.localScale = Vector3.one * combinedScale;
            }
        }
    }

    private ModuleHoldingBeam m_HoldBeam;

    public Animation[] animations = new Animation[NumAnimTypes];

    private List<AnimInProgress> currentAnims = new List<AnimInProgress>();

    public bool IsAnimating
    {
        get { return currentAnims.Count > 0; }
    }
    
    private ComponentPool.PoolDelegates OnPool()
    {
        this.m_HoldBeam = GetComponent<ModuleHoldingBeam>();
        return new ComponentPool.PoolDelegates(this.OnSpawn, this.OnRecycle);
    }

    private void OnSpawn()
    {
        this.currentAnims.Clear();
    }

    // make sure nothing breaks when we shut down
    private void OnRecycle()
    {
        foreach(AnimInProgress ani in this.currentAnims)
        {
            // Scale goes back to 1 so a pooled item is not left shrunk or enlarged.
            ani.item.visible.trans.localScale = Vector3.one;
        }

        this.currentAnims.Clear();
    }

    private void Update()
    {
        // Runs backwards so RemoveAt does not skip the next entry.
        for (int i = this.currentAnims.Count - 1; i >= 0; i--)
        {
            // AnimInProgress is a struct; this is a copy, but Tick changes only the item it points
            // to, so nothing is lost.
            AnimInProgress processingAnimation = this.currentAnims[i];

            if (processingAnimation.Tick())
            {
                this.currentAnims.RemoveAt(i);
                processingAnimation.item.animating = false;
                processingAnimation.item.visible.trans.localScale = Vector3.one;

                if (processingAnimation.animation.killWhenFinished)
                {
                    // Killed items are recycled and released from their holder so the beam no
                    // longer treats them as held.
                    processingAnimation.item.visible.trans.Recycle();
                    processingAnimation.item.visible.holder = null;
                }
            }
        }
    }

    public void StartAnimation(AnimType type, ModuleHoldingBeam.HeldItem heldItem)
    {
        // The start point is the hover point, not the item's own position, so every animation
        // begins from the same spot.
        AnimInProgress newAnim = new AnimInProgress(this.animations[(int)type], heldItem, this.m_HoldBeam.HoverPointWorld);
        
        this.currentAnims.Add(newAnim);

        heldItem.animating = true;

        // tick anim once so we start animating immediately and don't skip a frame
        newAnim.Tick();
    }
}
