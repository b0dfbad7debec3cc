/*
 * Static debug helpers: of the logging calls only LogError reaches the Unity console, and the
 * gizmo helpers draw arrows and circles or forward cached arrows to the DebugUtil singleton.
 */
using UnityEngine;

public class d {
    public static bool isShuttingDown;

    private static Logger myLogger = null;
    public static Logger GetLogger () {
        return myLogger;
    }

    public d () {
        return;
    }
    public static string JoinString( params object[] args ) {
        string str = string.Empty;
        foreach (object o in args) {
            // A space follows each argument, so the result ends with a trailing space; no
            // arguments give an empty string.
            str = str + o + " ";
        }
        return str;
    }

    public static void Log (params object[] args) {
        CLog("default",args);
    }

    /// <summary>
    /// Returns without output, so Log and CLog print nothing.
    /// </summary>
    public static void CLog (string tag, params object[] args) {
        return;
    }

    public static void LogError (params object[] args) {
        string str = string.Empty;
        foreach (object o in args) {
            // The space goes before each argument here, so the message starts with a space.
            str = str + " " + o;
        }
        UnityEngine.Debug.LogError(str);
    }

    public static void Assert (bool condition, params object[] args) {
        return;
    }

    public static void GizmosDrawArrow (Vector3 fromPos, Vector3 toPos, float headLength = 0.2f, float headWidthAngle = 30) {
        Gizmos.DrawLine(fromPos, toPos);

        float distBetweenPoints = (toPos - fromPos).magnitude;
        // if this is a really short arrow, then there
        // is no point in keeping it big
        if (distBetweenPoints < headLength*2) {
            // Caps the head at half the shaft; e.g. a length of 0.3 with head 0.2 gives a head of
            // 0.15.
            headLength = distBetweenPoints/2;
        }

        // this is a duplicate check since Gizmo.DrawFrustum
        // doesn't draw anything when fromPos = toPos
        if (fromPos != toPos) {
            // store old gizmo matrix
            var gizmoMatrix = Gizmos.matrix;

            // The origin is set at the tip, facing back toward fromPos, so the frustum opens along
            // the shaft.
            Gizmos.matrix = Matrix4x4.TRS(toPos, Quaternion.LookRotation(fromPos - toPos), Vector3.one);
            Gizmos.DrawFrustum(Vector3.zero, headWidthAngle, headLength, 0.01f, 1);

            // restore gizmo matrix
            Gizmos.matrix = gizmoMatrix;
        }
    }

    public static void GizmosDrawCircle (Vector3 centre, Vector3 axis, float radius, int segments = 20) {
        // With 20 segments each step is 18 degrees, and looping to i == segments gives 21 vertices
        // so the last line closes the circle.
        float angle = 360.0f / (float)segments;
        Quaternion mulAngle = Quaternion.AngleAxis(angle, axis);

        // The start vertex lies perpendicular to axis, scaled to radius.
        Vector3 head = Quaternion.LookRotation(axis) * Vector3.up * radius;
        Vector3 prevVertex = Vector3.zero;

        for (int i=0; i<=segments; i++) {
            Vector3 nextVertex = centre+head;
            if (i != 0) {
                Gizmos.DrawLine(prevVertex, nextVertex);
            }
            prevVertex = nextVertex;

            // next vertex
            head = mulAngle*head;
        }
    }

    public static void CacheGizmoArrow (Vector3 fromPos, Vector3 toPos, Color color) {
        Singleton.Manager<DebugUtil>.inst.CacheGizmoArrow(fromPos, toPos, color);
    }

    public static void ClearGizmoCache () {
        Singleton.Manager<DebugUtil>.inst.ClearGizmoCache();
    }
}
