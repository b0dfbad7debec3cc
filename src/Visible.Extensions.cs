/*
 * Lazily filters a sequence of Visible objects down to those within range of a centre and inside a
 * view cone around a forward direction, yielding each with its squared distance. A caller
 * predicate removes items first. Vehicles are range-tested by their bounds against a sphere
 * instead of by centre distance.
 */
using UnityEngine;

using System.Collections.Generic;

public static class VisibleExtensions {
    public static IEnumerable<Visible.ConeFiltered> ConeFilter(this IEnumerable<Visible> visibles, float range, float angle, Vector3 centre, Vector3 forward,
            bool ignoreY, System.Func<Visible,bool> ignorePredicate) {
        // Cosine of the half-angle: angle 90 gives cos 45° ≈ 0.707, so items more than 45° off
        // forward fail.
        var angleDotThreshold = Mathf.Cos(Mathf.Deg2Rad*angle/2.0f);
        var distSqThreshold = range*range;
        foreach(var visible in visibles) {
            d.Assert(visible.type != ObjectTypes.Null);
            if(ignorePredicate(visible)) {
                continue;
            }
            var toItem = visible.centrePosition - centre;
            if(ignoreY) { toItem.y = 0; }
            var distSq = toItem.sqrMagnitude;
            // A vehicle whose centre is beyond range still passes if its bounds overlap the
            // sphere.
            var skip = visible.type == ObjectTypes.Vehicle ?
                            (!visible.tank.BoundsIntersectSphere(centre, range)) :
                            (distSq > distSqThreshold);
            if(skip) {
                continue;
            }
            // An angle of 360 or more skips the cone test.
            if(angle < 360.0f) {
                float angleDot;
                if(ignoreY) {
                    var fwd2D = new Vector3(forward.x, 0.0f, forward.z).normalized;
                    var itemDir2D = new Vector3(toItem.x, 0.0f, toItem.z).normalized;
                    angleDot = Vector3.Dot(fwd2D, itemDir2D);
                } else {
                    // The threshold comparison assumes forward has unit length.
                    angleDot = Vector3.Dot(forward, toItem.normalized);
                }
                if(angleDot < angleDotThreshold) {
                    continue;
                }
            }
            yield return new Visible.ConeFiltered{visible = visible, distSq = distSq};
        }
    }
}
