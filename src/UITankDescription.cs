/*
 * Places and animates a name label for one tracked vehicle. Set fills the name, team text and
 * colour, tier icon and fade from a ManOverlay.TankName. Each Update then picks a display state
 * from the vehicle's distance and moves three timers toward that state: the expand timer opens the
 * text mask, shifts the pivot and slides the arrow; the camera timer blends the label from above
 * the vehicle to a point in front of the camera; the pivot timer recentres the pivot while off
 * screen. OffScreen is entered and left only in CorrectToViewport, so a change made there steers
 * the timers from the next frame. Update relies on m_Tank and m_TankName, which only Set assigns.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vectrosity;

public class UITankDescription : UIHUDElement
{	
	public Text m_VehicleName;
	public Text m_VehicleTeam;
	public Image m_TierImage;
	public Image m_FleetColour;
	public CanvasGroup m_CanvasGroup;
	public Image m_TextMask;
	public RectTransform m_Arrow;
	public Color m_AllyColour = Color.green;
	public Color m_EnemyColour = Color.red;
	public bool m_DrawDebug = false;
	public float m_DrawLength = 0.25f;
	public RectTransform m_PoinitingArrow;

	/// <summary>
	/// Read by Update to pick timer directions; written by UpdateStateBasedOnDist and
	/// CorrectToViewport.
	/// </summary>
	public ManOverlay.OverlayState m_OverlayState = ManOverlay.OverlayState.Icon;

	private TrackedVisible m_Tank = null;
	/// <summary>
	/// Viewport-space point where the off-screen label sits; eased toward each new clamped point
	/// while the state stays OffScreen.
	/// </summary>
	private Vector3 m_LastClampedVector = Vector3.zero;
	private VectorLine m_DebugLine;
	private bool m_InRage = true;
	/// <summary>
	/// Used as interpolation factors by Update and BringToCamera; Set resets all three to 0 when
	/// initial is true.
	/// </summary>
	private float m_ExpandTimer = 0f;
	private float m_CameraTimer = 0f;
	private float m_PivotCenterTimer = 0f;
	private Vector2 m_InitialPivot = Vector2.zero;
	private Vector3 m_InitialArrowPos = Vector3.zero;
	private Vector3 m_InitialScale = Vector3.zero;
	private Vector2 m_CenterAnchor = Vector2.zero;
	private Transform m_CameraTrans = null;
	private ManOverlay.TankName m_TankName = null;
	private Canvas m_Canvas = null;
	/// <summary>
	/// Despite its name, holds the horizontal distance (Y ignored) from the player's tank to this
	/// vehicle; BringToCamera scales the label by it.
	/// </summary>
	private float m_ToCameraDist = 0f;

	/// <summary>
	/// With a loaded visible, the anchor is the bounds centre raised by twice the block half-height
	/// (1 when that is zero) plus m_TankDistAboveAdd. For example, extents.y 1.5 and an add of 0.5
	/// give 3.5 above the centre; without a visible it is 2 plus the add above the tracked
	/// position.
	/// </summary>
	private Vector3 GetWorldPos() {
		if (m_Tank.visible) {
			return m_Tank.visible.tank.boundsCentreWorld + new Vector3( 0, ( m_Tank.visible.tank.blockBounds.extents.y == 0 ? 1 : m_Tank.visible.tank.blockBounds.extents.y ) * 2 + ManOverlay.inst.m_TankDistAboveAdd, 0 );
		}
		return m_Tank.Position + new Vector3(0, 2 + ManOverlay.inst.m_TankDistAboveAdd, 0);
	}

    /// <summary>
    /// Passing initial as false keeps the current timers, so a refresh does not restart the expand
    /// and camera animations.
    /// </summary>
    public void Set(ManOverlay.TankName tankName, bool initial)
    {
        RectTransform myRect = GetRect();

        if (initial)
        {
            m_ExpandTimer = 0f;
            m_CameraTimer = 0f;
            m_PivotCenterTimer = 0f;
        }

        m_Tank = tankName.m_TankVisible;
        m_TankName = tankName;
		// The visible's own name is used only for a tank with no override name; in every other
		// case the override name is shown as given.
		if (tankName.m_TankVisible.visible.tank && tankName.m_OverrideName.NullOrEmpty())
		{
			m_VehicleName.text = tankName.m_TankVisible.visible.name;
		}
		else
		{
	        m_VehicleName.text = tankName.m_OverrideName;
	    }

		// Without an override the team text comes from friendliness to the player team;
		// SetTextColour below colours it by friendliness even when an override is set.
		if (tankName.m_OverrideTeam.NullOrEmpty())
		{
	        if (tankName.m_TankVisible.visible.tank.IsFriendly(ManSpawn.PlayerTeam))
	        {
	            m_VehicleTeam.text = "Ally";
			}
	        else
	        {
	            m_VehicleTeam.text = "Enemy";
	        }
	    }
	    else
	    {
	        m_VehicleTeam.text = tankName.m_OverrideTeam;
	    }

	    SetTextColour(tankName.m_TankVisible.visible.tank);

		if ( m_TierImage )
		{
			if (m_TankName.m_OverrideIcon == null)
			{
				int iconTier = 0;
				// Without a preset the first tier icon is used; tiers past the end of m_TierIcons
				// clamp to the last, e.g. 4 icons and tier 6 give index 3.
				if ( tankName.m_TankVisible.visible.tank.preset )
				{
					iconTier = (int)tankName.m_TankVisible.visible.tank.preset.m_Tier;

					// convert any tier -1 to 0, as these represent AI tanks that don't care about tiers
					iconTier = iconTier == -1 ? 0 : iconTier >= ManOverlay.inst.m_TierIcons.Length ? ManOverlay.inst.m_TierIcons.Length - 1 : iconTier;
				}
				m_TierImage.sprite = ManOverlay.inst.m_TierIcons[iconTier];
			}
			else
			{
				m_TierImage.sprite = m_TankName.m_OverrideIcon;
			}
		}

		m_CanvasGroup.alpha = tankName.GetFadeValue();

		if ( m_FleetColour )
		{
		}
	}

	private void SetTextColour(Tank tank)
	{
		if (tank.IsFriendly(ManSpawn.PlayerTeam))
		{
			m_VehicleTeam.color = m_AllyColour;
		}
		else
		{
			m_VehicleTeam.color = m_EnemyColour;
		}
	}

	/// <summary>
	/// The debounce applies only while Expanded, which gives hysteresis: with short range 20 and
	/// debounce 5, the label expands below 20 but collapses only at 25 or more. Beyond the long
	/// range the canvas hides unless AlwaysShow is set, and the state is left as it was. OffScreen
	/// is never replaced here.
	/// </summary>
	private void UpdateStateBasedOnDist()
	{
		float dist = m_OverlayState == ManOverlay.OverlayState.Expanded ? ManOverlay.inst.m_DebounceDist : 0f;
		m_ToCameraDist = (Singleton.playerTank.boundsCentreWorld - m_Tank.Position).SetY(0).magnitude;

		float distWithDebounce = m_ToCameraDist - dist;

		if (distWithDebounce < ManOverlay.inst.m_ShortRange)
		{
			m_Canvas.enabled = true;
			if (m_OverlayState != ManOverlay.OverlayState.OffScreen)
			{
				m_OverlayState = ManOverlay.OverlayState.Expanded;
			}
		}
		else if (distWithDebounce < ManOverlay.inst.m_NameDisplayLongRange)
		{
			m_Canvas.enabled = true;
			if (m_OverlayState != ManOverlay.OverlayState.OffScreen)
			{
				m_OverlayState = ManOverlay.OverlayState.Icon;
			}
		}
		else
		{
			m_Canvas.enabled = false || m_TankName.m_MySettings.m_AlwaysShow;
		}
	}

	/// <summary>
	/// SetActive is called only when the wanted state differs from the current one.
	/// </summary>
	private void SetArrowsState(bool downArrow, bool pointingArrow = false)
	{
		if (downArrow != m_Arrow.gameObject.activeInHierarchy)
		{
			m_Arrow.gameObject.SetActive(downArrow);
		}
		if (pointingArrow != m_PoinitingArrow.gameObject.activeInHierarchy)
		{
			m_PoinitingArrow.gameObject.SetActive(pointingArrow);
		}
	}

	private void Update()
	{
		// Nothing updates until a player tank exists, because the distance check reads its bounds.
		if (Singleton.playerTank)
		{
			UpdateStateBasedOnDist();
			switch (m_OverlayState)
			{
				case ManOverlay.OverlayState.Icon:
					SetArrowsState(true);
					ChangeTimer(ref m_ExpandTimer, -1f / ManOverlay.inst.m_TankNameExpandTime);
					ChangeTimer(ref m_CameraTimer, +1f / ManOverlay.inst.m_TankNameCameraTransitionTime);
					ChangeTimer(ref m_PivotCenterTimer, -1f / ManOverlay.inst.m_TankNameExpandTime);
					break;
				case ManOverlay.OverlayState.Expanded:
					SetArrowsState(true);
					ChangeTimer(ref m_ExpandTimer, +1f / ManOverlay.inst.m_TankNameExpandTime);
					ChangeTimer(ref m_CameraTimer, -1f / ManOverlay.inst.m_TankNameCameraTransitionTime);
					ChangeTimer(ref m_PivotCenterTimer, -1f / ManOverlay.inst.m_TankNameExpandTime);
					break;
				// The camera timer is snapped to 1 so the off-screen label sits fully at the
				// clamped edge point with no transition.
				case ManOverlay.OverlayState.OffScreen:
					SetArrowsState(false, true);
					ChangeTimer(ref m_ExpandTimer, -1f / ManOverlay.inst.m_TankNameExpandTime);
					m_CameraTimer = 1f;
					ChangeTimer(ref m_PivotCenterTimer, +1f / ManOverlay.inst.m_TankNameExpandTime);
					break;
			}

			BringToCamera();

			m_TextMask.fillAmount = m_ExpandTimer;
			// An expand timer of 0 puts pivot x at the centre anchor and 1 at the initial pivot;
			// the pivot timer blends y from the initial pivot toward the centre.
			float x = Mathf.Lerp(m_CenterAnchor.x, m_InitialPivot.x, m_ExpandTimer);
			float y = Mathf.Lerp(m_InitialPivot.y, m_CenterAnchor.y, m_PivotCenterTimer);

			GetRect().pivot = new Vector2(x, y);

			// The arrow slides from the tier image's parent x (collapsed) back to its original
			// position (expanded).
			m_Arrow.localPosition = Vector3.Lerp(new Vector3(m_TierImage.transform.parent.localPosition.x, m_InitialArrowPos.y, m_InitialArrowPos.z), m_InitialArrowPos, m_ExpandTimer);
		}
	}

	/// <summary>
	/// The target is the point at m_DistanceFromCamera along the ray from the camera to the anchor,
	/// then corrected to the viewport. At camera timer 0 the label sits on the anchor at initial
	/// scale × (1 + m_DistanceScaleChange × distance), e.g. 0.01 and 50 give 1.5×. At 1 it sits on
	/// the target at initial scale × m_NameIconCloseScaleMod.
	/// </summary>
	private void BringToCamera()
	{
		Vector3 initialLocation = GetWorldPos();
		Vector3 vectorToCamera = (initialLocation - m_CameraTrans.position).normalized;
		
		Vector3 target = m_CameraTrans.position + (vectorToCamera * ManOverlay.inst.m_DistanceFromCamera);
		
		target = CorrectToViewport(target, vectorToCamera);
		Vector3 targetDir = target - m_CameraTrans.position;
		target = m_CameraTrans.position + targetDir;
		
		GetRect().transform.position = Vector3.Lerp(initialLocation, target, m_CameraTimer);
		GetRect().localScale = Vector3.Lerp(m_InitialScale + (m_InitialScale * ManOverlay.inst.m_DistanceScaleChange * m_ToCameraDist), m_InitialScale * ManOverlay.inst.m_NameIconCloseScaleMod, m_CameraTimer);
	}

	/// <summary>
	/// A target outside the viewport in x or y, or behind the camera (z &lt; 0), counts as off
	/// screen. When floating off screen is allowed, the label goes on a circle of radius
	/// m_DrawLength around the screen centre, toward the vehicle. That point is clamped to
	/// m_ClampFrom..m_ClampTo, the pointing arrow is turned and the state becomes OffScreen.
	/// Otherwise OffScreen reverts to Icon and the viewport point is returned raised by
	/// m_OffsetWhenCollapsed.
	/// </summary>
	private Vector3 CorrectToViewport(Vector3 toCorrect, Vector3 vectorToCamera)
	{
		Vector3 from = ManOverlay.inst.m_ClampFrom;
		Vector3 to = ManOverlay.inst.m_ClampTo;
		Vector3 vector = Camera.main.WorldToViewportPoint(toCorrect);
		if ((vector.Clamp(new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, float.MaxValue)) != vector) && m_TankName.m_MySettings.m_CanFloatOffScreen)
		{
			Vector3 entityTransform = Camera.main.WorldToViewportPoint(m_Tank.Position);

			// A point behind the camera projects mirrored, so it is rotated 180° about the screen
			// centre to make the direction face the vehicle.
			if (entityTransform.z < 0f)
			{
				Vector3 middleScreenToLocation = entityTransform - new Vector3(0.5f, 0.5f, entityTransform.z);
				Quaternion rotation = Quaternion.Euler(0f, 0f, 180f);
				Vector3 rotatedScreenPosition = rotation * middleScreenToLocation;
				entityTransform = rotatedScreenPosition + new Vector3(0.5f, 0.5f, entityTransform.z);
			}
			Vector3 directionToLocation = (entityTransform.SetZ(0) - new Vector3(0.5f, 0.5f, 0f)).normalized;
			Vector3 offscreenLocation = new Vector3(0.5f, 0.5f, 0f) + directionToLocation;
			offscreenLocation = offscreenLocation.SetZ(ManOverlay.inst.m_DistanceFromCamera);
			offscreenLocation = new Vector3(0.5f, 0.5f, 0f) + (directionToLocation.normalized * m_DrawLength);
			offscreenLocation = offscreenLocation.SetZ(ManOverlay.inst.m_DistanceFromCamera);

			// The reference is up on the left half and down on the right, and the right half
			// subtracts 180, so the arrow's z rotation turns toward the vehicle.
			float angle = Vector3.Angle(new Vector3(0f, (offscreenLocation.x > 0.5f ? -0.5f : 0.5f), 0), directionToLocation);
			angle = offscreenLocation.x > 0.5f ? angle - 180 : angle;

			m_PoinitingArrow.eulerAngles = m_PoinitingArrow.eulerAngles.SetZ(angle);

			// In debug mode the tier image turns green and lines run from the screen centre to the
			// label point and to the vehicle. Otherwise all six points collapse onto the vehicle
			// position, giving zero-length segments.
			if (m_DrawDebug)
			{
				m_TierImage.color = Color.green;
				m_DebugLine.SetColors(new Color[] {
					Color.red,
					Color.green,
					Color.yellow
				});
				m_DebugLine.SetWidths(new float[]{ 3f, 2f, 1f });
				m_DebugLine.points3[0] = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, ManOverlay.inst.m_DistanceFromCamera));
				m_DebugLine.points3[1] = Camera.main.ViewportToWorldPoint(offscreenLocation);
				m_DebugLine.points3[2] = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, ManOverlay.inst.m_DistanceFromCamera));
				m_DebugLine.points3[3] = Camera.main.ViewportToWorldPoint(entityTransform.SetZ(ManOverlay.inst.m_DistanceFromCamera));
				m_DebugLine.points3[4] = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, ManOverlay.inst.m_DistanceFromCamera));
				m_DebugLine.points3[5] = Camera.main.ViewportToWorldPoint(offscreenLocation);
			}
			else
			{
				m_TierImage.color = Color.white;
				for (int i = 0; i < m_DebugLine.points3.Count; i++)
				{
					m_DebugLine.points3[i] = m_Tank.Position;
				}
			}
			m_DebugLine.Draw3D();

			Vector3 clampedOffscreenLocation = offscreenLocation.Clamp(from, to);

			if (m_OverlayState != ManOverlay.OverlayState.OffScreen)
			{
				m_LastClampedVector = clampedOffscreenLocation;
			}

			if (m_OverlayState == ManOverlay.OverlayState.OffScreen)
			{
				// While already off screen the point moves 10% of the way per frame toward the new
				// clamped point; on entry it jumps there directly.
				m_LastClampedVector = Vector3.Lerp(m_LastClampedVector, clampedOffscreenLocation, 0.1f);
			}
			else
			{
				m_LastClampedVector = clampedOffscreenLocation;
			}

			Vector3 final = Camera.main.ViewportToWorldPoint(m_LastClampedVector);
			
			m_OverlayState = ManOverlay.OverlayState.OffScreen;

			return final;
		}
		else
		{
			if (m_OverlayState == ManOverlay.OverlayState.OffScreen)
			{
				m_OverlayState = ManOverlay.OverlayState.Icon;
			}
			// The depth sign is kept so a point behind the camera stays behind it.
			float offsetZ = vector.z > 0f ? ManOverlay.inst.m_DistanceFromCamera : -ManOverlay.inst.m_DistanceFromCamera;
			return Camera.main.ViewportToWorldPoint(vector.SetY(vector.y + ManOverlay.inst.m_OffsetWhenCollapsed).SetZ(offsetZ));
		}
	}

	/// <summary>
	/// Caches the pivot, scale, arrow position and camera transform before any Update.
	/// m_CenterAnchor is the anchor midpoint of the tier image's parent, since
	/// GetComponentsInChildren lists the parent itself first.
	/// </summary>
	private void Awake()
    {
		m_InitialPivot = GetRect().pivot;
		// Takes the first Canvas on this object or its children, inactive ones included;
		// UpdateStateBasedOnDist toggles it.
		m_Canvas = GetRect().GetComponentsInChildren<Canvas>(true)[0];
		RectTransform fullArrow = m_TierImage.rectTransform.parent.GetComponentsInChildren<RectTransform>()[0];
		m_CenterAnchor = (fullArrow.anchorMin + fullArrow.anchorMax) / 2f;
		m_InitialArrowPos = m_Arrow.localPosition;
		m_CameraTrans = Camera.main.transform;
		m_InitialScale = GetRect().localScale;
    }

    private void OnDisable()
    {
        VectorLine.Destroy(ref m_DebugLine);
    }

    /// <summary>
    /// The debug line holds six points drawn as three discrete segments; it is created on enable
    /// and destroyed on disable, matching Update's active lifetime.
    /// </summary>
    private void OnEnable()
    {
        m_DebugLine = new VectorLine("My line", new Vector3[6], new Material(Shader.Find("Particles/Additive")), 1.0f, LineType.Discrete);
    }
}
