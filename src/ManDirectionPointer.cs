/*
 * Draws pooled direction markers that point from a source position toward a target, for targets
 * beyond a capped distance along the ray. Callers invoke SetNextMarker once per marker per frame,
 * and each call claims the next pooled marker by index. Markers not claimed are deactivated when
 * the frame number changes. Update refreshes the camera side planes that SetNextMarker casts
 * against and runs that sweep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ManDirectionPointer : Singleton.Manager<ManDirectionPointer>
{
    public float markerInset = 2f;
    public float markerCameraFudge = 3f;
    public float addedAngle = 30f;
    public float pointForwardDistance = 20f;
    public float biggestDistance = 20f;
    public DirectionMarker markerPrefab;

    IEnumerable<Plane> frustumPlanes;
    /// <summary>
    /// Frame on which markersUsedPerFrame was last reset to zero.
    /// </summary>
    private int lastFrameNumer;
    private int markersUsedPerFrame;
    private List<DirectionMarker> activeMarkers = new List<DirectionMarker>();

    private void ClearUnusedMarkers()
    {
        if (Time.frameCount != lastFrameNumer)
        {
            // Only markers past last frame's claimed count are hidden, and claimed ones stay
            // active for reuse. For example, 3 claimed last frame and 1 this frame leaves indices
            // 1 and 2 hidden at the next frame change.
            var leftOvers = activeMarkers.Skip(markersUsedPerFrame);
            foreach (var marker in leftOvers)
            {
                if (marker.gameObject.activeSelf)
                    marker.gameObject.SetActive(false);
            }
            markersUsedPerFrame = 0;
            lastFrameNumer = Time.frameCount;
        }
    }

    private DirectionMarker GetNextMarker()
    {
        ClearUnusedMarkers();
        DirectionMarker rtnVal;
        // Reuse the pooled marker at this index if one exists, otherwise spawn one under this
        // transform and grow the pool.
        if (markersUsedPerFrame < activeMarkers.Count)
        {
            rtnVal = activeMarkers[markersUsedPerFrame];
            rtnVal.gameObject.SetActive(true);
        }
        else
        {
            rtnVal = markerPrefab.transform.Spawn(transform).GetComponent<DirectionMarker>();
            activeMarkers.Add(rtnVal);
        }
        markersUsedPerFrame++;
        return rtnVal;
    }

    [Serializable]
    public class PointerColourRange
    {
        public float rangeMin = 20f;
        public float rangeMax = 50f;
        public Color colourAtRangeMin = Color.red.SetAlpha(0.5f);
        public Color colourAtRangeMax = Color.red.SetAlpha(0.5f);
    }

    public void SetNextMarker(Vector3 sourcePosition, Vector3 targetPosition, PointerColourRange colourRange)
    {
        // Returning before claiming a marker means the whole pool is hidden at the next frame
        // change.
        if (Singleton.Manager<DebugUtil>.inst.hideTheGUI)
            return;

        Vector3 from = targetPosition - sourcePosition;
        Vector3 perpendicular = Vector3.Cross(from, Vector3.up);
        // Tilts the direction by addedAngle about the horizontal axis perpendicular to it. The
        // rotation keeps its length.
        from = Quaternion.AngleAxis(addedAngle, perpendicular) * from;

        d.Assert(frustumPlanes != null);

        Ray ray = new Ray(sourcePosition, from);

        float distanceFromCamera = Single.MaxValue;

        // Nearest positive hit among the side planes is where the ray leaves the view.
        foreach (var plane in frustumPlanes)
        {
            float raycastDistance;
            if (plane.Raycast(ray, out raycastDistance))
            {
                if (raycastDistance > 0 && raycastDistance < distanceFromCamera)
                {
                    distanceFromCamera = raycastDistance;
                }
            }
        }

        float dist = from.magnitude;
        // No hit falls back to pointForwardDistance, then the result is capped. A hit at 35 with
        // biggestDistance 20 becomes 20.
        distanceFromCamera = distanceFromCamera == Single.MaxValue ? pointForwardDistance : distanceFromCamera;
        distanceFromCamera = distanceFromCamera > biggestDistance ? biggestDistance : distanceFromCamera;

        // A marker is shown only when the target lies farther than that point.
        if (distanceFromCamera != Single.MaxValue && distanceFromCamera < dist)
        {
            var marker = GetNextMarker();

            var markerpos = ray.origin + (distanceFromCamera - markerInset) * ray.direction;
            marker.transform.position = markerpos;

            var rot = new Quaternion();
            rot.SetLookRotation(ray.direction);
            marker.transform.rotation = rot;

            // Pulls the marker markerCameraFudge units toward the camera.
            var difference = Camera.main.transform.position - marker.transform.position;
            marker.transform.position += difference.normalized * markerCameraFudge;

            // InverseLerp clamps to 0..1. With range 20 to 50, a distance of 35 gives 0.5.
            float lerpRange = Mathf.InverseLerp(colourRange.rangeMin, colourRange.rangeMax, dist);
            marker.SetColour(Color.Lerp(colourRange.colourAtRangeMin, colourRange.colourAtRangeMax, lerpRange));
        }
    }

    private void Update()
    {
        if (Camera.main)
        {
            // Take(4) keeps the left, right, bottom and top planes, dropping near and far. Without
            // a main camera the previous planes stay.
            frustumPlanes = GeometryUtility.CalculateFrustumPlanes(Camera.main).Take(4);
        }
        ClearUnusedMarkers();
    }

}
