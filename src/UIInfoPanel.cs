using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The world-space panel that shows one ManOverlay.InfoPanel over its visible: an icon, then the
/// title as well, then the description opening out beside it. It sits on the line from the camera
/// to a point above the visible, m_DistanceFromCamera in front of the camera and facing it, opens
/// to the side it is set to, and fades in and out with its info, whose timers it runs.
/// </summary>
public class UIInfoPanel : UIHUDElement
{
    public enum OverlaySide
    {
        Left,
        Right,
    }

    public Text m_Title;
    public Text m_Description;
    public CanvasGroup m_CanvasGroup;

    public OverlaySide m_MySide = OverlaySide.Right;

    private ManOverlay.InfoPanel m_Info;
    private ManOverlay.OverlayState m_OverlayState = ManOverlay.OverlayState.Icon;
    private float m_ExpandTimer;

    /// <summary>
    /// Icon shows the icon only, Title adds the title, Expanded opens the description as well.
    /// </summary>
    public ManOverlay.OverlayState MyOverlayState
    {
        get { return m_OverlayState; }
        set
        {
            m_OverlayState = value;
            m_Title.gameObject.SetActive(value == ManOverlay.OverlayState.Title || value == ManOverlay.OverlayState.Expanded);
        }
    }

    /// <summary>
    /// ManOverlay sets the info every frame; the first time, the panel starts as an icon, closed
    /// and unseen.
    /// </summary>
    public void Set(ManOverlay.InfoPanel info, bool firstTime)
    {
        m_Info = info;
        m_Title.text = info.m_Title;
        m_Description.text = info.m_Description;
        if (firstTime)
        {
            MyOverlayState = ManOverlay.OverlayState.Icon;
            m_ExpandTimer = 0f;
            ShowExpand();
            m_CanvasGroup.alpha = 0f;
        }
    }

    /// <summary>
    /// Back to an icon, or to the title if the panel's settings keep it from collapsing fully.
    /// </summary>
    public void Collapse()
    {
        if (m_Info != null && m_Info.m_MySettings != null && !m_Info.m_MySettings.m_CanFullyCollapse)
        {
            MyOverlayState = ManOverlay.OverlayState.Title;
        }
        else
        {
            MyOverlayState = ManOverlay.OverlayState.Icon;
        }
    }

    /// <summary>
    /// The panel opens out to the right of its point, or to the left.
    /// </summary>
    public void SetRotation(OverlaySide side)
    {
        m_MySide = side;
        RectTransform rect = GetRect();
        rect.pivot = new Vector2(side == OverlaySide.Right ? 0f : 1f, rect.pivot.y);
    }

    private void ShowExpand()
    {
        m_Description.gameObject.SetActive(m_ExpandTimer > 0f);
        float width = Singleton.Manager<ManOverlay>.inst.m_ExpandXAnimationCurve.Evaluate(m_ExpandTimer);
        m_Description.transform.localScale = new Vector3(width, 1f, 1f);
    }

    /// <summary>
    /// Warnings sit higher above their visible than other panels.
    /// </summary>
    private Vector3 GetWorldPos()
    {
        ManOverlay overlay = Singleton.Manager<ManOverlay>.inst;
        float height = m_Info.m_Priority >= overlay.m_WarningMinPriority ? overlay.m_WarningHeightAboveVisible : overlay.m_HeightAbouveVisible;
        return m_Info.m_Visible.centrePosition + Vector3.up * height;
    }

    /// <summary>
    /// A panel whose point is off the screen (or behind the camera) is held at the screen's edge
    /// if its settings let it float off screen, and is hidden otherwise.
    /// </summary>
    private bool BringToCamera()
    {
        ManOverlay overlay = Singleton.Manager<ManOverlay>.inst;
        Camera camera = Camera.main;
        Transform cameraTrans = camera.transform;
        Vector3 worldPos = GetWorldPos();
        Vector3 viewport = camera.WorldToViewportPoint(worldPos);
        bool onScreen = viewport.Clamp(Vector3.zero, new Vector3(1f, 1f, float.MaxValue)) == viewport;
        Vector3 position;
        if (onScreen)
        {
            position = cameraTrans.position + (worldPos - cameraTrans.position).normalized * overlay.m_DistanceFromCamera;
        }
        else if (m_Info.m_MySettings.m_CanFloatOffScreen)
        {
            // Behind the camera the point comes out mirrored through the screen's centre. The panel
            // goes out from the centre toward the point until the clamp stops it at the edge.
            Vector3 centre = new Vector3(0.5f, 0.5f, 0f);
            Vector3 direction = (viewport.SetZ(0f) - centre).normalized;
            if (viewport.z < 0f)
            {
                direction = -direction;
            }
            Vector3 edge = (centre + direction).SetZ(overlay.m_DistanceFromCamera).Clamp(overlay.m_ClampFrom, overlay.m_ClampTo);
            position = camera.ViewportToWorldPoint(edge);
        }
        else
        {
            return false;
        }
        RectTransform rect = GetRect();
        rect.position = position;
        rect.forward = cameraTrans.forward;
        return true;
    }

    private void Update()
    {
        if (m_Info == null)
        {
            return;
        }
        ManOverlay overlay = Singleton.Manager<ManOverlay>.inst;

        float fade = m_Info.UpdateFade();

        ChangeTimer(ref m_ExpandTimer, (MyOverlayState == ManOverlay.OverlayState.Expanded ? 1f : -1f) * overlay.m_InfoExpandSpeed);
        ShowExpand();

        // A visible that is gone leaves the panel where it was while ManOverlay fades it out.
        if (!m_Info.m_Visible || !m_Info.m_Visible.gameObject.activeInHierarchy)
        {
            m_CanvasGroup.alpha = fade;
            return;
        }

        if (m_Info.m_MySettings.m_DissmissOnOutRange
            && (Camera.main.transform.position - m_Info.m_Visible.centrePosition).SetY(0f).magnitude > overlay.m_MaxDist)
        {
            m_Info.SetToFade();
        }

        m_CanvasGroup.alpha = BringToCamera() ? fade : 0f;
    }

    /// <summary>
    /// While its visible is hovered, ManOverlay.RegisterInfo runs the info's timers each frame (and
    /// stamps its register time); otherwise the panel runs them. Either way they run once a frame,
    /// after every Update, so the times to title and to expanded are times hovered.
    /// </summary>
    private void LateUpdate()
    {
        if (m_Info != null && m_Info.m_RegisterTime != Time.time)
        {
            m_Info.ProcessTimers();
        }
    }

    private ComponentPool.PoolDelegates OnPool()
    {
        return new ComponentPool.PoolDelegates(null, OnRecycle);
    }

    private void OnRecycle()
    {
        m_Info = null;
    }
}
