/*
 * HUD element base that tracks a show/hide state and switches its GameObject on or off. OnShow or
 * OnHide fire only when the state actually changes. It also offers helpers for its rect, for the
 * screen angle of an arrow pointing toward a world position, and for clamped timers.
 */
using UnityEngine;

public class UIHUDElement : MonoBehaviour
{
	[HideInInspector]
	public UIScreen.State m_State;

	public RectTransform m_MyRect { get; private set; }

	public Event<int> OnHide;
	public Event<int> OnShow;

	public virtual void Show()
	{
		if (m_State != UIScreen.State.Show)
		{
			m_State = UIScreen.State.Show;
			gameObject.SetActive(value: true);
			OnShow.Send(0);
		}
	}

	public virtual void Hide()
	{
		if (m_State != UIScreen.State.Hide)
		{
			m_State = UIScreen.State.Hide;
			gameObject.SetActive(value: false);
			OnHide.Send(0);
		}
	}

	public RectTransform GetRect()
	{
		if ((bool)m_MyRect)
		{
			return m_MyRect;
		}
		// Fallback when Awake found no rect: take the first RectTransform in the hierarchy, which
		// is this object's own if it has one.
		m_MyRect = GetComponentsInChildren<RectTransform>(includeInactive: true)[0];
		return m_MyRect;
	}

	public float GetPointingArrowAngle(Vector3 visiblePos, Vector3 pointingArrowPivot)
	{
		Vector3 viewportPoint = Camera.main.WorldToViewportPoint(visiblePos);
		Vector3 pivotViewportPoint = Camera.main.WorldToViewportPoint(pointingArrowPivot);
		Vector3 toVisible = viewportPoint.SetZ(0f) - pivotViewportPoint.SetZ(0f);
		float angle = Extensions.Dot(toVisible.normalized, Vector3.up);
		float towardRight = Extensions.Dot(toVisible.normalized, Vector3.right);
		angle = Mathf.Acos(angle) * Mathf.Rad2Deg;
		// Acos of the dot with up gives 0 to 180 degrees, and the sign flips toward the right, so
		// a target straight right gives -90.
		if (towardRight >= 0f)
		{
			angle = 0f - angle;
		}
		// Negative viewport z means the point is behind the camera, so the arrow turns round.
		if (viewportPoint.z < 0f)
		{
			angle -= 180f;
		}
		return angle;
	}

	public void ChangeTimer(ref float timer, float speed)
	{
		timer = Mathf.Clamp01(timer + Time.deltaTime * speed);
	}

	private void Awake()
	{
		m_MyRect = GetComponent<RectTransform>();
		d.Assert(m_MyRect, "Hud element: " + base.name + " is missing the rect transform");
	}
}
