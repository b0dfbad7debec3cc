/*
 * Shows a temporary vehicle picture with an optional button. Init sets the texture, name and
 * timeout, and shows the button only in ModeMain when the player team has more than one tank.
 * Update counts time while a texture is set, hides the element once the timeout passes, and refits
 * the picture whenever the reference rect changes size. Clicking opens the NameVehicle screen with
 * the picture and name, pauses the game and hides this element.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITweetsThis : UIHUDElement
{
	public RawImage m_MySprite;
	public RectTransform m_ReferenceSizeTransform;
	public Button m_SendInvaderButton;
	private Vector2 m_InitialDeltaSize;
	private string m_VehicleName;

	private float m_Timer;
	private float m_TimeoutTime;

	public void Init(float timeout, Texture2D vehicleTexture, string vehicleName)
	{
		m_MySprite.texture = vehicleTexture;
		m_VehicleName = vehicleName;
		m_Timer = 0f;
		m_TimeoutTime = timeout;
        bool display = false;
        if (ManGameMode.inst.IsCurrent<ModeMain>())
        {
            int friendlyTanks = TankManager.inst.EnumerateTanks().Where(t => t.Team == ManSpawn.PlayerTeam).Count();
            if (friendlyTanks > 1)
            {
                display = true;
            }
        }
        m_SendInvaderButton.gameObject.SetActive( display );
	}

    public void OnButtonClicked()
    {
        UIScreenNameVehicle screen = Singleton.Manager<ManUI>.inst.GetScreen(ManUI.ScreenType.NameVehicle) as UIScreenNameVehicle;

        screen.InitTweet(m_MySprite.texture as Texture2D, m_VehicleName);
        // When that screen hides, the handler exits all screens and clears the subscriptions, so
        // handlers from repeated clicks do not pile up.
        screen.OnHide.Subscribe((UIScreenNameVehicle x) =>
        {
            Singleton.Manager<ManUI>.inst.ExitAllScreens();
            screen.OnHide.Clear();
        });

        Singleton.Manager<ManPauseGame>.inst.Pause(true);
        Singleton.Manager<ManUI>.inst.PushScreen(screen);

        RecycleThis();
    }

    private void RecycleThis()
    {
        // A null texture stops Update's timer and resizing until the next Init.
        m_MySprite.texture = null;
        Hide();
    }

	private void Update()
	{
		if (m_MySprite.texture != null)
		{
			if (m_TimeoutTime <= m_Timer)
			{
				RecycleThis();
			}
			m_Timer += Time.deltaTime;
 
			if (m_InitialDeltaSize != m_ReferenceSizeTransform.rect.size)
			{
				m_InitialDeltaSize = m_ReferenceSizeTransform.rect.size;
				// Uniform factor that fits the texture inside the reference rect, e.g. a 200×100
				// rect and a 100×100 texture give min(2, 1) = 1.
				float width = Mathf.Min(m_InitialDeltaSize.x / m_MySprite.texture.width, m_InitialDeltaSize.y / m_MySprite.texture.height);
				m_MySprite.rectTransform.sizeDelta = new Vector2(m_MySprite.texture.width * width, m_MySprite.texture.height * width);
				m_MySprite.rectTransform.position = m_ReferenceSizeTransform.position;
			}
		}
	}
}
