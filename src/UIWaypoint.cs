/*
 * Positions a waypoint HUD marker every frame at a fixed distance in front of the main camera,
 * facing along the camera's forward, and rotates its pointing arrow. If the waypoint projects
 * outside the viewport, CorrectToViewport instead places the marker on a ring around the screen
 * centre, clamped to configured bounds. Update does this only while a player tank exists, and it
 * needs Set to have supplied a tracker first.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWaypoint : UIHUDElement
{
	public CanvasGroup m_CanvasGroup;

	public Transform m_PointingArrowTrans;

	private Canvas m_MyCanvas;

	private Transform m_CameraTrans;

	public ManOverlay.WaypointTracker m_Waypoint
	{
		get;
		set;
	}

	private Vector3 GetWorldPos()
	{
		return this.m_Waypoint.m_Visible.Position;
	}

	public void Set(ManOverlay.WaypointTracker info)
	{
		this.m_Waypoint = info;
	}

	private void SetFade()
	{
		this.m_CanvasGroup.alpha = this.m_Waypoint.GetFadeValue();
	}

	private void BringToCamera()
	{
		RectTransform rect = base.GetRect();
		Vector3 worldPos = this.GetWorldPos();
		Vector3 toWaypoint = (worldPos - this.m_CameraTrans.position).normalized;
		// Start point is the camera position plus the unit direction to the waypoint, scaled by
		// m_DistanceFromCamera.
		Vector3 markerPos = this.CorrectToViewport(this.m_CameraTrans.position + toWaypoint * Singleton.Manager<ManOverlay>.inst.m_DistanceFromCamera, toWaypoint);
		Vector3 fromCamera = markerPos - this.m_CameraTrans.position;
		markerPos = this.m_CameraTrans.position + fromCamera;
		rect.transform.position = markerPos;
		rect.forward = this.m_CameraTrans.forward;
		// Canvas visibility is only changed while the tracker's fade is above zero. It is hidden
		// when the player is closer than m_HideAtDistance on the horizontal plane, because Y is
		// zeroed before measuring.
		if (this.m_Waypoint.GetFadeValue() > 0f)
		{
			bool nearPlayer = Singleton.playerTank && ((Singleton.playerTank.boundsCentreWorld - this.m_Waypoint.m_Visible.Position).SetY(0f).magnitude < Singleton.Manager<ManOverlay>.inst.m_HideAtDistance);
			if (!this.m_MyCanvas.enabled && !nearPlayer)
			{
				this.m_MyCanvas.enabled = true;
			}
			else if (nearPlayer)
			{
				this.m_MyCanvas.enabled = false;
			}
		}
	}

	private Vector3 CorrectToViewport(Vector3 toCorrect, Vector3 vectorToCamera)
	{
		Vector3 viewportPoint  = Camera.main.WorldToViewportPoint(toCorrect);

		// Any x or y outside 0..1, or a negative z (behind the camera), makes the clamp change the
		// point and selects the off-screen placement.
		if (Extensions.Clamp(viewportPoint, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, float.MaxValue)) != viewportPoint)
		{
			Vector3 from = Singleton.Manager<ManOverlay>.inst.m_ClampFrom;
			Vector3 to = Singleton.Manager<ManOverlay>.inst.m_ClampTo;
			Vector3 vectorFromTankToWaypoint;
			if (Singleton.Manager<ManOverlay>.inst.m_UseCameraVector)
			{
				vectorFromTankToWaypoint = (-vectorToCamera).SetY(0f);
			}
			else if (Singleton.Manager<ManOverlay>.inst.m_UseHalwayVector)
			{
				vectorFromTankToWaypoint = (-vectorToCamera + Singleton.playerTank.trans.position - this.GetWorldPos()).SetY(0f) * 0.5f;
			}
			else
			{
				vectorFromTankToWaypoint = (Singleton.playerTank.trans.position - this.GetWorldPos()).SetY(0f);
			}
			Vector3 vectorFromTankToWaypointFlat = vectorFromTankToWaypoint.normalized;
			float cosAngle = Vector3.Dot(vectorFromTankToWaypointFlat, m_CameraTrans.forward.SetY(0f).normalized);
			float angle = Mathf.Acos(Mathf.Clamp(cosAngle, -1f, 1f)) * Mathf.Rad2Deg;
			if (Vector3.Dot(vectorFromTankToWaypointFlat, m_CameraTrans.right.SetY(0f).normalized) < 0f)
			{
				angle = -angle;
			}
			angle += 90f;

			float screenAspect = float.MaxValue;

			if(Screen.width != 0) {
				screenAspect = (float)Screen.height / Screen.width;
			}

			Vector3 viewportPosRelative = Camera.main.WorldToViewportPoint(m_Waypoint.m_Visible.Position);
			// Behind the camera the projection is mirrored through the centre, so it is rotated
			// 180° back. For example, (0.8, 0.5) becomes (0.2, 0.5).
			if (viewportPosRelative.z < 0f)
			{
				Vector3 fromCentre = viewportPosRelative - new Vector3(0.5f, 0.5f, viewportPosRelative.z);
				fromCentre = Quaternion.Euler(0f, 0f, 180f) * fromCentre;
				viewportPosRelative = fromCentre + new Vector3(0.5f, 0.5f, viewportPosRelative.z);
			}
			Vector3 direction = (viewportPosRelative.SetZ(0f) - new Vector3(0.5f, 0.5f, 0f)).normalized;
			Vector3 clamped = new Vector3(0.5f, 0.5f, 0f) + direction;
			clamped = clamped.SetZ(Singleton.Manager<ManOverlay>.inst.m_DistanceFromCamera);
			// For example, viewport (1.5, 0.5) gives direction (1, 0), so the marker sits at (0.5
			// + radius, 0.5) at the configured depth.
			clamped = (new Vector3(0.5f, 0.5f, 0f) + direction.normalized * Singleton.Manager<ManOverlay>.inst.m_WaypointDrawFromCentreRadius).SetZ(Singleton.Manager<ManOverlay>.inst.m_DistanceFromCamera);
			Vector3 clampedViewport = Extensions.Clamp(clamped, from, to);
			return Camera.main.ViewportToWorldPoint(clampedViewport);
		}
		// On-screen waypoints keep their viewport x and y, get the fixed depth, and are raised by
		// m_ViewportUpOffset in viewport units.
		return Camera.main.ViewportToWorldPoint(viewportPoint.SetZ(Singleton.Manager<ManOverlay>.inst.m_DistanceFromCamera) + Vector3.up * Singleton.Manager<ManOverlay>.inst.m_ViewportUpOffset);
	}

	private void UpdatePointingArrow()
	{
		// Only the Z rotation is replaced, so the arrow's X and Y angles stay unchanged.
		m_PointingArrowTrans.eulerAngles = m_PointingArrowTrans.eulerAngles.SetZ(GetPointingArrowAngle(GetWorldPos(), GetRect().position));
	}

	void Awake()
	{
		// Inactive children are included, and the first Canvas found is used. Indexing throws if
		// no child Canvas exists.
		this.m_MyCanvas = base.GetComponentsInChildren<Canvas>(true)[0];
		this.m_CameraTrans = Camera.main.transform;
	}

	void OnDisable()
	{
		this.m_MyCanvas.enabled = false;
	}

	void Update()
	{
		if (Singleton.playerTank != null)
		{
			// Fade is updated before positioning, so BringToCamera's visibility check reads this
			// frame's value.
			m_Waypoint.UpdateFade();

			BringToCamera();
			UpdatePointingArrow();
		}
	}
}
