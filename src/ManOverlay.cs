/*
 * Keeps the world-space overlay that floats over game objects: item info panels, vehicle name tags
 * and waypoint markers. Callers register entries each frame through SetInfoForVisible,
 * RegisterInfo or RegisterVehicleName, and Update then spawns, reorders, fades and recycles the
 * matching UI objects in the order of the sorted registration lists. Each entry carries its own
 * fade timer, and InfoPanelSettings or NamePanelSettings presets, chosen by enum index, decide its
 * limits and dismissal rules. Per-frame state such as camera sort distances and the
 * click-suppression flag is cleared in LateUpdate. Vehicle names and waypoints are saved as JSON
 * that holds object IDs, which Load and LoadWaypoints look up again.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using Vectrosity;

public class ManOverlay : Singleton.Manager<ManOverlay>
{
	public enum InfoPanelType
	{
		DefaultInfo,
		Discovery,
		Warning,
		ForcedTitle,
		DiscoveryDismissAfterExpand,
		Tutorial,
		NewBlockPickup,
	}
	
	public float m_MaxDist;
	public UITankDescription m_TankDescriptionPrefab;
	public UIInfoPanel m_InfoPrefab;
	public UIInfoPanel m_WarningPrefab;
	public UIInfoPanel m_DiscoveryPrefab;
	public UIWaypoint m_WaypointPrefab;
	public Sprite[] m_TierIcons;
	public Sprite m_DangerIcon;
	public bool m_SegmentTheLine;
	public float m_MinDistToVisible;
	public AnimationCurve m_ScaleToCameraDistCurve;
	public AnimationCurve m_FadeCurve;
	public AnimationCurve m_ExpandXAnimationCurve;
	public bool m_UseCameraVector;
	public bool m_UseHalwayVector;

	[Header("UI descriptions")]
	[Tooltip("Make sure panel types are in the same order as enum order")]
	public List<InfoPanelSettings> m_PanelPresets;
	public float m_NameIconCloseScaleMod;
	/// <summary>
	/// Indexed by (int)NamePanelType in RegisterVehicleName and Load, so entries must follow the
	/// NamePanelType order.
	/// </summary>
	public List<NamePanelSettings> m_PanelSettings;
	public float m_InfoPanelStayTime = 3f;
	public float m_HeightAbouveVisible = 1.6f;
	public float m_WarningHeightAboveVisible = 2f;
	public float m_InfoExpandSpeed = 2f;
	public float m_DistanceFromCamera = 5f;
	[Tooltip("This one affects hovering over the icon not the object")]
	public float m_HoverTime = 0.2f;
	[Tooltip("This one affects hovering over the object")]
	public float m_ExpandAfterTimeHovered = 1f;
	public float m_ExpandFullAfterTimeHovered = 2.5f;
	public float m_HeightBasedOnCameraDistMod = 0.1f;
	/// <summary>
	/// InfoPanelSettings.m_AmountLimit is what UpdateInfoPanels uses to cap each type.
	/// </summary>
	public int m_InfoPanelLimit = 3;
	public float m_MinCameraDist = 5f;
	public float m_MaxCameraDist = 20f;
	public float m_ScaleModifier = 4f;
	public float m_CameraSizeModifier = 0.2f;
	/// <summary>
	/// Seconds that RegisterInfoTimed must see the same visible, call after call, before it
	/// registers a panel.
	/// </summary>
	public float m_RegisterVisibleAfter = 0.5f;
	public float m_FadeCurveStartOffset = 0.7f;
	public float m_FadeTime = 0.2f;
	public int m_WarningMinPriority = 7;
	public float m_TankDistAboveAdd = 1;
	public float m_TankNameShowTime = 2;
	public Vector3 m_ClampFrom = new Vector3(0.05f, 0.05f, float.MinValue);
	public Vector3 m_ClampTo = new Vector3(0.95f, 0.95f, float.MaxValue);
	public float m_VerticalClampAngle = 0.55f;
	public float m_HorizontalClampAngle = 0.55f;
	public Event<InfoPanel> PanelRegisteredEvent = new Event<InfoPanel>();
	public Event<InfoPanel> PanelUnregisteredEvent = new Event<InfoPanel>();

	[Header("Vehicle names")]
	public float m_NameDisplayLongRange = 70;
	public float m_ShortRange = 30;
	public float m_DebounceDist = 5;
	public float m_TankNameExpandTime = 1;
	public float m_TankNameCameraTransitionTime = 1.5f;
	public float m_DistanceScaleChange = 0.1f;
	public float m_OffsetWhenCollapsed = 0.07f;

	[Header("Waypoints")]
	public float m_HideAtDistance = 30;
	public float m_WaypointDrawFromCentreRadius = 0.4f;
	public float m_ViewportUpOffset = 0.08f;
	
	/// <summary>
	/// UI panels spawned for info entries; after UpdateInfoPanels runs, index i here holds the
	/// panel of m_InfoPanels[i].
	/// </summary>
	private List<UIInfoPanel> m_DescriptionPanels = new List<UIInfoPanel>();
	private List<TankName> m_RegisteredTanks = new List<TankName>();
	/// <summary>
	/// The smallest distance reported for each tank this frame through SetMinDist; LateUpdate
	/// clears it, so it only lives from one frame to the next.
	/// </summary>
	private Dictionary<Tank, float> m_CameraSortDistances = new Dictionary<Tank, float>();
	private List<WaypointTracker> m_Waypoints = new List<WaypointTracker>();
	/// <summary>
	/// Kept sorted by priority, highest first, then by newest register time; RegisterInfo re-sorts
	/// it after every call.
	/// </summary>
	private List<InfoPanel> m_InfoPanels = new List<InfoPanel>();
	/// <summary>
	/// Per-type counter that UpdateInfoPanels resets to -1, so the first panel of a type reads 0
	/// when compared with m_AmountLimit.
	/// </summary>
	private int[] m_AmountOfInfoPanelsShowing;
	private int m_InfoPanelsUsedID;
	/// <summary>
	/// The visible RegisterInfoTimed is currently timing; any other visible restarts the timer.
	/// </summary>
	private Visible m_TimedVisibleRegister;
	private float m_TimedVisibleTimer = 0;
	/// <summary>
	/// Set when SetInfoForVisible builds a panel this frame so that Update does not dismiss on the
	/// same click; LateUpdate resets it.
	/// </summary>
	private bool m_InfoBeingSet = false;
	private Transform m_WorldUIHolder;
	/// <summary>
	/// Reused each frame to hold names for removal after the loop, since removing from
	/// m_RegisteredTanks inside its foreach would throw.
	/// </summary>
	private List<TankName> m_TanksToRemove = new List<TankName>(5);

	/// <summary>
	/// Thresholds elsewhere use these values: GetCorrectPanelPrefab splits at 6 and 8, and
	/// RegisterInfo drops text duplicates only when the new priority is 8 or below.
	/// </summary>
	public enum InfoPanelPriority
    {
	    Info = 4,
	    InfoForced = 6,
	    Discovery = 8,
	    Warning = 10,
    }

	public enum OverlayState
	{
		Icon,
		Title,
		Expanded,
		OffScreen
	}


	/// <summary>
	/// One registered info message, with its own fade and expand timers. Equality compares title,
	/// description, priority and visible, so a new instance with the same content counts as already
	/// registered.
	/// </summary>
	public class InfoPanel
	{
		public int m_Priority;
		public string m_Title;
		public string m_Description;
		public Visible m_Visible;
		public float m_ShowTime;
		public int m_UsedID;
		public UIInfoPanel m_MyInfoPanel;
		public float m_RegisterTime;
		public Event<int> OnDismissed;
		public InfoPanelSettings m_MySettings;
		private float m_Timer;
		private float m_ExpandTimer;
		private bool m_RegisteredForAttachEvent = false;

		public InfoPanel(int priority, string title, string descripition, Visible visible, InfoPanelType type, System.Action<int> Finished = null)
		{
			m_Priority = priority;
			m_Title = title;
			m_Description = descripition;
			m_Visible = visible;
			// Picks the preset by enum index, so m_PanelPresets must be in InfoPanelType order.
			m_MySettings = Singleton.Manager<ManOverlay>.inst.m_PanelPresets[((int)type)];
			m_ShowTime = m_MySettings.m_StayTime;

			if (Finished != null)
				OnDismissed.Subscribe(Finished);

			// Only block visibles get the attach hook; BlockAttached or UnregisterEvents removes
			// it later.
			if (visible.block)
			{
				visible.block.AttachEvent += BlockAttached;
				m_RegisteredForAttachEvent = true;
			}
		}

		/// <summary>
		/// Same as the other constructor, but the title and description are looked up from the
		/// visible's item type.
		/// </summary>
		public InfoPanel(int priority, Visible visible, InfoPanelType type, System.Action<int> Finished = null)
		{
			m_Priority = priority;
			m_Title = StringLookup.GetItemName(visible.m_ItemType);
			m_Description = StringLookup.GetItemDescription(visible.m_ItemType);
			m_Visible = visible;
			m_MySettings = Singleton.Manager<ManOverlay>.inst.m_PanelPresets[((int)type)];
			m_ShowTime = m_MySettings.m_StayTime;

			if (Finished != null)
				OnDismissed.Subscribe(Finished);

			if (visible.block)
			{
				visible.block.AttachEvent += BlockAttached;
				m_RegisteredForAttachEvent = true;
			}
		}

		public bool Equals(InfoPanel otherItem)
		{
			if (otherItem == null)
				return false;

			return m_Description == otherItem.m_Description && m_Title == otherItem.m_Title && m_Priority == otherItem.m_Priority && m_Visible == otherItem.m_Visible;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			InfoPanel objAsPart = obj as InfoPanel;
			if (objAsPart == null)
				return false;

			return m_Description == objAsPart.m_Description && m_Title == objAsPart.m_Title && m_Priority == objAsPart.m_Priority && m_Visible == objAsPart.m_Visible;
		}

		public bool EqualsNoPriority(InfoPanel otherItem)
		{
			return m_Description == otherItem.m_Description && m_Title == otherItem.m_Title && m_Visible == otherItem.m_Visible;
		}

		/// <summary>
		/// Leaves priority out, so panels that differ only in priority share a hash; equal panels
		/// still always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return m_Description.GetHashCode() ^ m_Title.GetHashCode() ^ m_Visible.GetHashCode();
		}

		/// <summary>
		/// Fades in over the first m_FadeTime seconds and out over the last m_FadeTime before
		/// m_ShowTime. A show time of 0 never fades out. With fade 0.2 and show time 3, the value
		/// is 0.5 at 0.1s, 1 at 1s and 0.5 at 2.9s.
		/// </summary>
		public float GetFadeValue()
		{
			if (m_Timer <= Singleton.Manager<ManOverlay>.inst.m_FadeTime)
				return m_Timer / Singleton.Manager<ManOverlay>.inst.m_FadeTime;

			if (m_ShowTime - m_Timer <= Singleton.Manager<ManOverlay>.inst.m_FadeTime && m_ShowTime != 0)
				return (m_ShowTime - m_Timer) / Singleton.Manager<ManOverlay>.inst.m_FadeTime;

			return 1;
		}

		/// <summary>
		/// Same phases as GetFadeValue, but each fraction goes through m_FadeCurve to shape the
		/// movement.
		/// </summary>
		public float GetAnimatedMovementValue()
		{
			if(m_Timer <= Singleton.Manager<ManOverlay>.inst.m_FadeTime)
				return Singleton.Manager<ManOverlay>.inst.m_FadeCurve.Evaluate(m_Timer / Singleton.Manager<ManOverlay>.inst.m_FadeTime);

			if(m_ShowTime - m_Timer <= Singleton.Manager<ManOverlay>.inst.m_FadeTime && m_ShowTime != 0)
				return Singleton.Manager<ManOverlay>.inst.m_FadeCurve.Evaluate( (m_ShowTime - m_Timer) / Singleton.Manager<ManOverlay>.inst.m_FadeTime);

			return 1;
		}

		public float UpdateFade()
		{
			m_Timer += Time.deltaTime;

			return GetFadeValue();
		}

		/// <summary>
		/// Hovering over UI or the block pins the timer at m_FadeTime, so a panel that has faded in
		/// stays fully shown and does not move toward its show time. The expand timer is not reset
		/// between Icon and Title. With the defaults, Title comes after 1s of hover and Expanded
		/// after 2.5s in total.
		/// </summary>
		public void ProcessTimers(bool hoveringOverBlock = false)
		{
			if (m_Timer > Singleton.Manager<ManOverlay>.inst.m_FadeTime)
			{
				if (EventSystem.current.IsPointerOverGameObject() || hoveringOverBlock)
					m_Timer = Singleton.Manager<ManOverlay>.inst.m_FadeTime;
			}

			if (!m_MyInfoPanel)
				return;

			if (Input.GetMouseButtonDown(0) && m_MyInfoPanel.MyOverlayState != OverlayState.Expanded)
				m_MyInfoPanel.MyOverlayState = OverlayState.Expanded;

			m_ExpandTimer += Time.deltaTime;
			if (m_MyInfoPanel.MyOverlayState == OverlayState.Icon)
			{
				if (m_ExpandTimer > Singleton.Manager<ManOverlay>.inst.m_ExpandAfterTimeHovered)
					m_MyInfoPanel.MyOverlayState = OverlayState.Title;
			}
			else if (m_MyInfoPanel.MyOverlayState == OverlayState.Title)
			{
				if (m_ExpandTimer > Singleton.Manager<ManOverlay>.inst.m_ExpandFullAfterTimeHovered)
					m_MyInfoPanel.MyOverlayState = OverlayState.Expanded;
			}
			else
			{
				// Any state other than Icon or Title, Expanded included, keeps the expand timer at
				// zero.
				m_ExpandTimer = 0;
			}
		}

		/// <summary>
		/// After fade-in, moves the end so fade-out starts now (timer 1.0, fade 0.2, show time 3
		/// gives 1.2), unless the end is already sooner. During fade-in it subtracts the elapsed
		/// time instead, so a show time of 0 turns negative and Finished becomes true.
		/// </summary>
		public void SetToFade()
		{
			if (m_Timer < Singleton.Manager<ManOverlay>.inst.m_FadeTime)
				m_ShowTime = m_ShowTime - m_Timer;
			else if (m_ShowTime > m_Timer + Singleton.Manager<ManOverlay>.inst.m_FadeTime || m_ShowTime == 0)
				m_ShowTime = m_Timer + Singleton.Manager<ManOverlay>.inst.m_FadeTime;
		}

		/// <summary>
		/// Removes the handler on the first attach so it runs once, then dismisses only if the
		/// preset asks for it.
		/// </summary>
		public void BlockAttached()
		{
			if (m_RegisteredForAttachEvent)
			{
				m_Visible.block.AttachEvent -= BlockAttached;
				m_RegisteredForAttachEvent = false;
			}

			if (m_MySettings != null && m_MySettings.m_DismissOnAttach)
				DismissIn(m_MySettings.m_DismissTimeOnAttach);
		}

		/// <summary>
		/// The time is counted from the current timer, so DismissIn(2) ends the panel two seconds
		/// from now.
		/// </summary>
		public void DismissIn(float time)
		{
			m_ShowTime = m_Timer + time;
		}

		/// <summary>
		/// A show time of 0 means the panel stays until SetToFade or DismissIn gives it an end.
		/// </summary>
		public bool Finished()
		{
			return m_Timer >= m_ShowTime && m_ShowTime != 0;
		}

		public void UnregisterEvents()
		{
			if (m_RegisteredForAttachEvent)
			{
				m_Visible.block.AttachEvent -= BlockAttached;
				m_RegisteredForAttachEvent = false;
			}
		}

		/// <summary>
		/// Checks for the same reference or for nulls first, then falls back to content equality;
		/// the (object) casts keep this operator from calling itself.
		/// </summary>
		public static bool operator ==(InfoPanel a, InfoPanel b)
		{
			if (ReferenceEquals(a, b))
				return true;

			if (((object)a == null) || ((object)b == null))
				return false;

			return a.Equals(b);
		}

		public static bool operator !=(InfoPanel a, InfoPanel b)
		{
			return !(a == b);
		}
	}

	/// <summary>
	/// Ties a UI waypoint marker to a spawned waypoint visible. JSON keeps only the two IDs, and
	/// RestoreWaypoint looks up the live references again.
	/// </summary>
	public class WaypointTracker
	{
		[JsonIgnore]
		public TrackedVisible m_Visible;
		[JsonIgnore]
		public UIWaypoint m_UIWaypoint;
		/// <summary>
		/// ID of the spawned waypoint item, which GetWaypoint searches by.
		/// </summary>
		public int m_VisibleID;
		/// <summary>
		/// ID of the visible the waypoint was created for, used by RegisterWaypoint to avoid
		/// duplicates.
		/// </summary>
		public int m_SourceVisibleID;

		private float m_Timer;
		/// <summary>
		/// Starts at 0, so until SetToFade sets it, the marker never fades out and Finished stays
		/// false.
		/// </summary>
		private float m_ShowTime;

		public WaypointTracker(TrackedVisible visible)
		{
			m_Visible = visible;
			m_VisibleID = visible.ID;
		}

		[JsonConstructor]
		public WaypointTracker()
		{
			
		}

		public bool Equals(WaypointTracker otherItem)
		{
			if (otherItem == null)
				return false;

			// Trackers are equal when they point at the same waypoint visible.
			return m_Visible == otherItem.m_Visible;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			WaypointTracker objAsPart = obj as WaypointTracker;
			if (objAsPart == null)
				return false;

			return m_Visible == objAsPart.m_Visible;
		}

		public override int GetHashCode()
		{
			return m_Visible.GetHashCode();
		}

		public float GetFadeValue()
		{
			if (m_Timer <= Singleton.Manager<ManOverlay>.inst.m_FadeTime)
				return m_Timer / Singleton.Manager<ManOverlay>.inst.m_FadeTime;

			if (m_ShowTime - m_Timer <= Singleton.Manager<ManOverlay>.inst.m_FadeTime && m_ShowTime != 0)
				return (m_ShowTime - m_Timer) / Singleton.Manager<ManOverlay>.inst.m_FadeTime;

			return 1;
		}

		public float UpdateFade()
		{
			m_Timer += Time.deltaTime;

			return GetFadeValue();
		}

		/// <summary>
		/// Same hover pinning as InfoPanel.ProcessTimers, without the expand states.
		/// </summary>
		public void ProcessTimers(bool hoveringOverBlock = false)
		{
			if (m_Timer > Singleton.Manager<ManOverlay>.inst.m_FadeTime)
			{
				if (EventSystem.current.IsPointerOverGameObject() || hoveringOverBlock)
					m_Timer = Singleton.Manager<ManOverlay>.inst.m_FadeTime;
			}
		}

		public void SetToFade()
		{
			if (m_Timer < Singleton.Manager<ManOverlay>.inst.m_FadeTime)
				m_ShowTime = m_ShowTime - m_Timer;
			else if (m_ShowTime > m_Timer + Singleton.Manager<ManOverlay>.inst.m_FadeTime || m_ShowTime == 0)
				m_ShowTime = m_Timer + Singleton.Manager<ManOverlay>.inst.m_FadeTime;
		}

		public bool Finished()
		{
			return m_Timer >= m_ShowTime && m_ShowTime != 0;
		}

		public static bool operator ==(WaypointTracker a, WaypointTracker b)
		{
			if (ReferenceEquals(a, b))
				return true;

			if (((object)a == null) || ((object)b == null))
				return false;

			return a.Equals(b);
		}

		public static bool operator !=(WaypointTracker a, WaypointTracker b)
		{
			return !(a == b);
		}
	}

	[System.Serializable]
	public class InfoPanelSettings
	{
		public InfoPanelType m_Type;
		public bool m_CanFloatOffScreen;
		public float m_StayTime;
		public bool m_DissmissOnOutRange;
		public int m_AmountLimit;
		public OverlayState m_InitialOverlayState;
		public bool m_DissmisWhenClickOut;
		public bool m_AllowDismissAfterExpand;
		public bool m_DismissOnAttach;
		public bool m_CanFullyCollapse = true;
		public float m_DismissTimeOnAttach = 2;

		public UIInfoPanel m_PrefabToUse;
	}

	public enum NamePanelType
	{
		Normal,
		Invader,
		Guardian,
		NormalNotTimed,
		WaveSpawn,
	}

	/// <summary>
	/// One floating vehicle name tag. Timed tags expire after m_TankNameShowTime; untimed ones have
	/// their timer held so they stay shown.
	/// </summary>
	public class TankName
	{
		/// <summary>
		/// The live references are not serialized; a save keeps the tank's ID (and the panel type
		/// in m_MySettings), which Load looks up again.
		/// </summary>
		[JsonIgnore]
		public TrackedVisible m_TankVisible;
		public int m_TankVisibleID;
		public string m_OverrideName;
		public string m_OverrideTeam;
		[JsonIgnore]
		public Sprite m_OverrideIcon;
		[JsonIgnore]
		public UITankDescription m_MyDescription;
		public NamePanelSettings m_MySettings;

		private float m_Timer = 0;

		public TankName(TrackedVisible tankVisible, string overrideName = null, string overrideTeam = null)
		{
			m_TankVisible = tankVisible;
			// A null visible is stored as ID 0.
			m_TankVisibleID = tankVisible != null ? tankVisible.ID : 0;
			m_OverrideName = overrideName;
			m_OverrideTeam = overrideTeam;
		}

		/// <summary>
		/// Untimed tags are never dismissed by time; timed ones go once the timer passes
		/// m_TankNameShowTime.
		/// </summary>
		public bool CanDismiss()
		{
			if (!m_MySettings.m_Timed)
				return false;

			return m_Timer > Singleton.Manager<ManOverlay>.inst.m_TankNameShowTime;
		}

		/// <summary>
		/// Holds the tag fully shown by pinning the timer at m_FadeTime once fade-in is done; force
		/// also jumps past the fade-in.
		/// </summary>
		public void ResetTimer(bool force = false)
		{
			if (m_Timer > Singleton.Manager<ManOverlay>.inst.m_FadeTime || force)
				m_Timer = Singleton.Manager<ManOverlay>.inst.m_FadeTime;
		}

		public void IncrementTimer()
		{
			m_Timer += Time.deltaTime;
		}

		/// <summary>
		/// Fades out over the m_FadeTime before the shared m_TankNameShowTime. With 2s and fade 0.2
		/// the fade-out begins at 1.8s. A timer held at m_FadeTime gives exactly 1.
		/// </summary>
		public float GetFadeValue()
		{
			if (m_Timer <= Singleton.Manager<ManOverlay>.inst.m_FadeTime)
				return m_Timer / Singleton.Manager<ManOverlay>.inst.m_FadeTime;

			if (Singleton.Manager<ManOverlay>.inst.m_TankNameShowTime - m_Timer <= Singleton.Manager<ManOverlay>.inst.m_FadeTime)
				return (Singleton.Manager<ManOverlay>.inst.m_TankNameShowTime - m_Timer) / Singleton.Manager<ManOverlay>.inst.m_FadeTime;

			return 1;
		}
	}

	[System.Serializable]
	public class NamePanelSettings
	{
		public NamePanelType m_Type;
		public bool m_CanFloatOffScreen;
		public bool m_Timed;
		public float m_StayTime;
		public bool m_AlwaysShow;

		[JsonIgnore]
		public UITankDescription m_PrefabToUse;
	}

	/// <summary>
	/// Keeps the smallest distance reported this frame for the visible's tank; visibles that are
	/// not tank blocks are ignored.
	/// </summary>
	public void SetMinDist(float dist, Visible visible)
	{
		if (!visible.block || !visible.block.tank)
			return;

		if (!m_CameraSortDistances.ContainsKey(visible.block.tank))
			m_CameraSortDistances.Add(visible.block.tank, dist);
		else
		{
			if (m_CameraSortDistances[visible.block.tank] > dist)
				m_CameraSortDistances[visible.block.tank] = dist;
		}

	}

	/// <summary>
	/// Returns the tank's smallest distance this frame, or myDist if no distance was reported for
	/// that tank.
	/// </summary>
	public float GetMinDist(Visible visible, float myDist = 0)
	{
		if (m_CameraSortDistances.ContainsKey(visible.block.tank))
			return m_CameraSortDistances[visible.block.tank];

		return myDist;
	}

	/// <summary>
	/// A panel with the same content and priority is refreshed: its timer is pinned and its
	/// register time updated, so it sorts ahead of older peers. A new panel whose text and visible
	/// match an existing one is dropped when its priority is 8 or less. A Warning (10) is added
	/// next to it.
	/// </summary>
	public void RegisterInfo(InfoPanel info)
	{
		InfoPanel registeredPanel = m_InfoPanels.Find(x => x == info);
		if (registeredPanel != null)
		{
			registeredPanel.ProcessTimers(true);
			registeredPanel.m_RegisterTime = Time.time;
		}
		else
		{	
			if(m_InfoPanels.Any(x => x.EqualsNoPriority(info) && info.m_Priority <= 8))
                return;
			info.m_RegisterTime = Time.time;
			m_InfoPanels.Add(info);
			PanelRegisteredEvent.Send(info);
		}

		m_InfoPanels = m_InfoPanels.OrderByDescending(x => x.m_Priority).ThenByDescending(y => y.m_RegisterTime).ToList();
	}

	public void UnregisterInfo(InfoPanel info)
	{
		// Finds the entry by content equality and removes it by index.
		if (m_InfoPanels.Any(x => x == info))
		{
			int id = m_InfoPanels.FindIndex(x => x == info);
			UnregisterInfo(id);
		}
	}

	/// <summary>
	/// One waypoint per source visible. A second call returns the existing tracker instead of
	/// spawning another waypoint item at the source position.
	/// </summary>
	public WaypointTracker RegisterWaypoint(TrackedVisible sourceVisible)
	{
		var registered = m_Waypoints.Find(x => x.m_SourceVisibleID == sourceVisible.ID);
		if (registered != null)
			return registered;

		var visible = Singleton.Manager<ManSpawn>.inst.SpawnItemRef(new ItemTypeInfo(ObjectTypes.Waypoint),
			sourceVisible.Position, Quaternion.identity);

		var tracker = new WaypointTracker( visible );
		tracker.m_SourceVisibleID = sourceVisible.ID;
		SpawnAndAddWaypoint( tracker );

		return tracker;
	}

	/// <summary>
	/// Reuses the deserialized tracker as is, linking its visible through the saved m_VisibleID
	/// before spawning its UI.
	/// </summary>
	private WaypointTracker RestoreWaypoint(WaypointTracker tracker)
	{
		var newTracker = tracker;
		newTracker.m_Visible = Singleton.Manager<ManVisible>.inst.GetTrackedVisible( tracker.m_VisibleID );
		SpawnAndAddWaypoint( newTracker );

		return newTracker;
	}

	public WaypointTracker GetWaypoint(int visibleID)
	{
		return m_Waypoints.Find( x => x.m_VisibleID == visibleID );
	}

	private void SpawnAndAddWaypoint(WaypointTracker waypoint)
	{
		waypoint.m_UIWaypoint = m_WaypointPrefab.Spawn( m_WorldUIHolder );
		waypoint.m_UIWaypoint.Set( waypoint );
		m_Waypoints.Add( waypoint );
	}

	/// <summary>
	/// Recycles the marker, disposes the waypoint visible and then drops the tracker.
	/// </summary>
	public void UnregisterWaypoint(WaypointTracker waypoint)
	{
		waypoint.m_UIWaypoint.Recycle();
		waypoint.m_Visible.Dispose();
		m_Waypoints.Remove( waypoint );
	}

	/// <summary>
	/// Recycles the entry's UI panel if it has one, sends the unregister event while the entry is
	/// still listed, then removes the attach hook and the entry.
	/// </summary>
	public void UnregisterInfo(int id)
	{
		int panelID = m_DescriptionPanels.IndexOf(m_InfoPanels[id].m_MyInfoPanel);
		if (panelID != -1)
		{
			m_DescriptionPanels[panelID].Recycle();
			m_DescriptionPanels.RemoveAt(panelID);
		}

		PanelUnregisteredEvent.Send(m_InfoPanels[id]);

		m_InfoPanels[id].UnregisterEvents();
		m_InfoPanels.RemoveAt(id);
	}

	/// <summary>
	/// Must be called every frame with the same visible. The first call only starts timing, and
	/// once the time exceeds m_RegisterVisibleAfter each call registers. At 60 fps with 0.5s that
	/// takes about 31 calls in a row.
	/// </summary>
	public void RegisterInfoTimed(InfoPanel info)
	{
		if (info.m_Visible == m_TimedVisibleRegister)
		{
			m_TimedVisibleTimer += Time.deltaTime;
			if (m_TimedVisibleTimer > m_RegisterVisibleAfter)
				RegisterInfo(info);
		}
		else
		{
			m_TimedVisibleRegister = info.m_Visible;
			m_TimedVisibleTimer = 0;
		}
	}

	/// <summary>
	/// Entry point for hovering a world object. It bails out while a block is dragged, beyond
	/// m_MaxDist, over UI or with the HUD hidden. Blocks on non-player tanks get the vehicle name
	/// instead of an item panel.
	/// </summary>
	public void SetInfoForVisible(Visible targetVisible)
	{
		if (Singleton.Manager<TankBuilder>.inst.DraggingBlock)
			return;

		// Distance is measured on the ground plane: the Y difference is dropped before taking the
		// magnitude.
		if (m_MaxDist < (Camera.main.transform.position - targetVisible.centrePosition).SetY(0f).magnitude)
			return;

		if (EventSystem.current.IsPointerOverGameObject())
			return;

		if (!Singleton.Manager<ManHUD>.inst.IsShowing)
			return;

		if (targetVisible.block && targetVisible.block.tank && !targetVisible.block.tank.IsPlayer())
		{	
			if (!Singleton.playerTank)
				return;

            if (targetVisible.block.tank.visible.name.Contains("dispenser"))
                return;
			
			var trackedVisible = Singleton.Manager<ManVisible>.inst.GetTrackedVisible(targetVisible.block.tank.visible.ID);
			if (trackedVisible == null)
				return;

			var t = RegisterVehicleName(trackedVisible, NamePanelType.Normal);
			// Keeps an already shown name at full opacity while it is hovered.
			t.ResetTimer();
			return;
		}

		m_InfoBeingSet = true;
		// Item panels made here have priority 0 and use the DefaultInfo preset.
		var info = new InfoPanel(0, StringLookup.GetItemName(targetVisible.m_ItemType), StringLookup.GetItemDescription(targetVisible.m_ItemType), targetVisible, InfoPanelType.DefaultInfo);
		RegisterInfoTimed(info);
	}

	/// <summary>
	/// A tank already registered keeps its first settings and overrides; the panel type and names
	/// passed to a later call are ignored.
	/// </summary>
	public TankName RegisterVehicleName(TrackedVisible tank, NamePanelType panelType, string overrideName = null, string overrideTeam = null)
	{
		if (m_RegisteredTanks.Any(x => x.m_TankVisible == tank))
			return m_RegisteredTanks.Find(x => x.m_TankVisible == tank);

		TankName t = new TankName(tank, overrideName, overrideTeam);
		t.m_MySettings = m_PanelSettings[(int)panelType];
		m_RegisteredTanks.Add(t);
		return t;
	}

	/// <summary>
	/// Appends without checking for duplicates.
	/// </summary>
	public void SetRegisteredTanks(TankName[] tanks)
	{
		foreach(var x in tanks)
			m_RegisteredTanks.Add(x);
	}

	public TankName[] GetRegisteredTanks()
	{
		return m_RegisteredTanks.ToArray();
	}

	public void UnregisterVehicleName(TankName tank)
	{
		if (tank.m_MyDescription)
			tank.m_MyDescription.Recycle();
		
		m_RegisteredTanks.Remove(tank);
	}

	/// <summary>
	/// Collapses every panel except the one at index dontCollapse; -1 collapses all of them.
	/// </summary>
	public void CollapseAll(int dontCollapse)
	{
		for(int i = 0; i < m_DescriptionPanels.Count; i++)
		{
			if(i != dontCollapse)
				m_DescriptionPanels[i].Collapse();
		}
	}

	/// <summary>
	/// Fades panels that dismiss on click-out, or that allow dismissal and are already expanded;
	/// force fades all of them.
	/// </summary>
	public void DismissInfo(bool force = false)
	{
		foreach (var info in m_InfoPanels.Where(x => force || (x.m_MySettings.m_DissmisWhenClickOut || 
			(x.m_MySettings.m_AllowDismissAfterExpand && x.m_MyInfoPanel.MyOverlayState == OverlayState.Expanded))))
			info.SetToFade();
	}

	/// <summary>
	/// Walks backwards because each unregister removes from the list being walked.
	/// </summary>
	public void ClearAll()
	{
		for(int i = m_InfoPanels.Count-1; i >= 0; i--)
			UnregisterInfo(m_InfoPanels[i]);

		for(int i = m_RegisteredTanks.Count-1; i >= 0; i--)
			UnregisterVehicleName(m_RegisteredTanks[i]);
	}

	public bool IsInfoPanelRegisteredForType(ItemTypeInfo type)
	{
		return m_InfoPanels.Any(x => x.m_Visible && x.m_Visible.m_ItemType == type);
	}

	/// <summary>
	/// Runs every frame. It gives each sorted entry a UI panel, either spawning one or moving its
	/// existing panel to the same index. It then sets the panel's side, fades entries over their
	/// type limit or with an inactive visible, and removes finished entries.
	/// </summary>
	private void UpdateInfoPanels()
	{
		for (int i = 0; i < m_AmountOfInfoPanelsShowing.Length; i++)
			m_AmountOfInfoPanelsShowing[i] = -1;
		m_InfoPanelsUsedID = -1;

		for(int i = 0; i < m_InfoPanels.Count; i++)
		{	
			// Counts this entry within its type; with m_AmountLimit 2, the counts run 0, 1, 2 and
			// the third panel of a type is set to fade.
			m_AmountOfInfoPanelsShowing[(int)m_InfoPanels[i].m_MySettings.m_Type]++;
			m_InfoPanelsUsedID++;
			int panelID = m_DescriptionPanels.IndexOf(m_InfoPanels[i].m_MyInfoPanel);
			if (panelID == -1)
			{
				UIInfoPanel newPanel = m_InfoPanels[i].m_MySettings.m_PrefabToUse.Spawn(m_WorldUIHolder);
				newPanel.Set(m_InfoPanels[i], true);
				newPanel.Show();

				if(m_InfoPanels[i].m_MySettings.m_InitialOverlayState != OverlayState.Icon)
					newPanel.MyOverlayState = m_InfoPanels[i].m_MySettings.m_InitialOverlayState;

				m_DescriptionPanels.Add(newPanel);
				m_InfoPanels[i].m_MyInfoPanel = newPanel;
			}
			else
			{
				m_DescriptionPanels[panelID].Set(m_InfoPanels[i], false);
				m_DescriptionPanels[panelID].Show();

				// Moving the panel to index m_InfoPanelsUsedID, which equals i, keeps
				// m_DescriptionPanels in the same order as m_InfoPanels.
				UIInfoPanel panelToSwapIn = m_DescriptionPanels[panelID];
				m_DescriptionPanels.RemoveAt(panelID);

				if (m_InfoPanelsUsedID <= m_DescriptionPanels.Count - 1)
					m_DescriptionPanels.Insert(m_InfoPanelsUsedID, panelToSwapIn);
				else
					m_DescriptionPanels.Add(panelToSwapIn);

				m_InfoPanels[i].m_MyInfoPanel = m_DescriptionPanels[m_InfoPanelsUsedID];
			}

			var pSide = PrefabSide(m_InfoPanels[i].m_Visible, m_InfoPanels[i].m_MyInfoPanel.m_MySide);
			// Expanded panels keep their side while open.
			if(m_InfoPanels[i].m_MyInfoPanel.MyOverlayState != OverlayState.Expanded)
				m_InfoPanels[i].m_MyInfoPanel.SetRotation(pSide);

			m_InfoPanels[i].m_UsedID = m_InfoPanelsUsedID;

			if (m_InfoPanels[i].m_MySettings.m_AmountLimit <= m_AmountOfInfoPanelsShowing[(int)m_InfoPanels[i].m_MySettings.m_Type] 
				|| !m_InfoPanels[i].m_Visible
				|| !m_InfoPanels[i].m_Visible.gameObject.activeInHierarchy)
				m_InfoPanels[i].SetToFade();
		}

		// Panels past the last used index belong to no entry this frame and are recycled.
		for (int i = m_DescriptionPanels.Count - 1; i > m_InfoPanelsUsedID; i--)
			m_DescriptionPanels[i].Recycle();

		// Goes backwards so UnregisterInfo(i) does not shift entries that have not been checked
		// yet.
		for (int i = m_InfoPanels.Count - 1; i >= 0; i--)
		{
			if (m_InfoPanels[i].Finished())
				UnregisterInfo(i);
		}
	}

	/// <summary>
	/// Name tags whose vehicle was destroyed or whose time ran out are collected and removed after
	/// the loop. A UI tag is spawned only while the tracked vehicle has a live visible.
	/// </summary>
	private void UpdateVehicleNamePanels()
	{
		int used = -1;
		m_TanksToRemove.Clear();
		foreach(var info in m_RegisteredTanks)
		{
			if(info.m_TankVisible.wasDestroyed || info.CanDismiss())
			{
				m_TanksToRemove.Add(info);
			}
			else
			{
				if (info.m_TankVisible.visible)
				{
					used++;

					bool isFirstTimeSpawn = false;
					if (info.m_MyDescription == null)
					{
						info.m_MyDescription = info.m_MySettings.m_PrefabToUse.Spawn(m_WorldUIHolder);
						isFirstTimeSpawn = true;
					}

					info.m_MyDescription.Set(info, isFirstTimeSpawn);
				}
			}

			// Untimed tags are pinned at full opacity every frame, while timed tags advance toward
			// dismissal.
			if (info.m_MySettings.m_Timed)
				info.IncrementTimer();
			else
				info.ResetTimer(true);
		}

		for(int i = 0; i < m_TanksToRemove.Count; i++)
			UnregisterVehicleName(m_TanksToRemove[i]);
	}

	/// <summary>
	/// The threshold moves away from the side used last time, so a panel near the screen centre
	/// does not flip sides every frame.
	/// </summary>
	private UIInfoPanel.OverlaySide PrefabSide(Visible v, UIInfoPanel.OverlaySide lastSide)
	{
		// Screen.width / 10 is integer division. At a width of 1920 the offset is ±192 and the
		// centre is 960, so after Left the panel goes Right once x exceeds 1152, and after Right
		// it stays Right while x exceeds 768.
		float offset = lastSide == UIInfoPanel.OverlaySide.Right ? -Screen.width / 10 : Screen.width / 10;
		if (Camera.main.WorldToScreenPoint(v.trans.position).x - offset > Screen.width / 2)
			return UIInfoPanel.OverlaySide.Right;

		return UIInfoPanel.OverlaySide.Left;
	}

	/// <summary>
	/// Priority up to 6 (Info, InfoForced) takes the info prefab, up to 8 (Discovery) the discovery
	/// prefab, and anything higher the warning prefab.
	/// </summary>
	private UIInfoPanel GetCorrectPanelPrefab(Visible v, int priority)
	{
		if (priority <= 6)
			return m_InfoPrefab;

		if (priority <= 8)
			return m_DiscoveryPrefab;

		return m_WarningPrefab;
	}

	/// <summary>
	/// Replaces the name list with the saved one and links each entry to its live visible by ID.
	/// The saved settings are swapped for the preset of the same type, because the prefab is not
	/// serialized. Entries whose vehicle can no longer be found are dropped.
	/// </summary>
	public void Load(string saveData)
	{
		if (saveData.NullOrEmpty())
			return;

		m_RegisteredTanks = JsonConvert.DeserializeObject<List<TankName>>(saveData);
		foreach (var x in m_RegisteredTanks)
		{
			x.m_TankVisible = Singleton.Manager<ManVisible>.inst.GetTrackedVisible(x.m_TankVisibleID);
			x.m_MySettings = m_PanelSettings[(int)x.m_MySettings.m_Type];
		}
		m_RegisteredTanks.RemoveAll(x => x.m_TankVisible == null);
	}

	/// <summary>
	/// Json.NET writes the public non-ignored members: the ID, the override strings and the
	/// settings without the prefab. The private timer is not written.
	/// </summary>
	public string Save()
	{
		return JsonConvert.SerializeObject(m_RegisteredTanks);
	}

	/// <summary>
	/// Each saved tracker gets a fresh UI marker through RestoreWaypoint.
	/// </summary>
	public void LoadWaypoints(string savedData)
	{
		if (savedData.NullOrEmpty())
			return;

		var data = JsonConvert.DeserializeObject<List<WaypointTracker>>(savedData);
		foreach (var waypoint in data)
		{
			RestoreWaypoint( waypoint );
		}
	}

	public string SaveWaypoints()
	{
		return JsonConvert.SerializeObject(m_Waypoints);
	}

	/// <summary>
	/// Creates the holder that every spawned overlay UI is parented to and sizes the per-type
	/// counter.
	/// </summary>
	private void Awake()
	{
		VectorLine.SetCamera3D(Camera.main);
		m_WorldUIHolder = new GameObject("World Space UI").transform;
		m_WorldUIHolder.transform.parent = transform;
		m_AmountOfInfoPanelsShowing = new int[m_PanelPresets.Count];
	}

	/// <summary>
	/// Panels are updated before click handling, and a click on empty world space fades dismissable
	/// panels and collapses all panels unless SetInfoForVisible ran this frame.
	/// </summary>
	private void Update()
	{
		UpdateInfoPanels();
		UpdateVehicleNamePanels();

		if (Input.GetKey(KeyCode.Mouse0) && !m_InfoBeingSet && !EventSystem.current.IsPointerOverGameObject())
		{
			DismissInfo();
			CollapseAll(-1);
		}

		// With debug controls on, it only toggles the holder when its active state disagrees with
		// the debug hide flag.
		if (Singleton.Manager<DebugUtil>.inst.allowDebugControls && Singleton.Manager<DebugUtil>.inst.hideTheGUI == m_WorldUIHolder.gameObject.activeInHierarchy)
			m_WorldUIHolder.gameObject.SetActive(!Singleton.Manager<DebugUtil>.inst.hideTheGUI);
	}

	/// <summary>
	/// Clears per-frame state after all Update calls, so distances and the click-suppression flag
	/// start fresh each frame.
	/// </summary>
	private void LateUpdate()
	{
		m_CameraSortDistances.Clear();
		m_InfoBeingSet = false;
	}
}
