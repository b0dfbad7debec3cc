/*
 * Keeps a list of chosen sumo contestants in step with picture slots, name labels and remove
 * buttons. Clicking a slot stores its index, and AddContestant then writes a decoded capture at
 * that index or appends it, so a slot click must come first. Removing an entry shifts later ones
 * down. UpdateGraphics opens the first empty slot, locks the ones after it and enables the fight
 * button once two contestants exist. AddContestantsToInit passes the converted presets to the next
 * mode's settings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIScreenSumoVersus : UIScreen
{
    public Text m_DesignOrFightText;

    public Button m_FightLocalButton;

    public Image[] m_MyContestants;

    public Button[] m_MyContestantsRemoveButtons;

    public Sprite m_LockedContestantSprite;

    public Sprite m_NoContestantSprite;

    private List<ManScreenshot.DecodedCap> m_SumoContestants = new List<ManScreenshot.DecodedCap>();

    /// <summary>
    /// Set only by slot click listeners from Awake; AddContestant uses it as both the list index
    /// and the slot index.
    /// </summary>
    private int m_CurrentChangedContestant = -1;

    private Text[] m_ContestantNames;

    /// <summary>
    /// Cleared in OnDisable, so a ClearOnShow request only lasts until the object is next disabled.
    /// </summary>
    private bool m_ClearOnShow;

    public override void Show()
    {
        base.Show();
        if (m_ClearOnShow)
        {
            ClearContestants();
        }
        UpdateGraphics();
    }

    public void AddContestant(ManScreenshot.DecodedCap decodedCap, Texture2D sprite)
    {
        // An index at or past the list end appends; with 2 contestants, clicking slot 2 adds a
        // third. A lower index replaces that entry.
        if (m_CurrentChangedContestant >= m_SumoContestants.Count)
        {
            m_SumoContestants.Add(decodedCap);
        }
        else
        {
            m_SumoContestants[m_CurrentChangedContestant] = decodedCap;
        }
        // The sprite covers the whole texture and has a centred pivot.
        m_MyContestants[m_CurrentChangedContestant].sprite = Sprite.Create(sprite, new Rect(0f, 0f, sprite.width, sprite.height), new Vector2(0.5f, 0.5f));
        m_MyContestants[m_CurrentChangedContestant].GetComponent<Button>().interactable = true;
        m_ContestantNames[m_CurrentChangedContestant].text = decodedCap.preset.name;
        m_MyContestantsRemoveButtons[m_CurrentChangedContestant].gameObject.SetActive(true);
        UpdateGraphics();
    }

    public void ClearOnShow()
    {
        m_ClearOnShow = true;
    }

    private void RemoveContestant(int contestantNumber)
    {
        // Later contestants move down one index, and their slots' pictures and names with them.
        m_SumoContestants.RemoveAt(contestantNumber);
        // The loop stops one short of the old count, so i + 1 is still a filled slot;
        // UpdateGraphics then resets the slot that was freed.
        for (int i = contestantNumber; i < m_SumoContestants.Count; i++)
        {
            m_MyContestants[i].sprite = m_MyContestants[i + 1].sprite;
            m_ContestantNames[i].text = m_ContestantNames[i + 1].text;
        }
        UpdateGraphics();
    }

    private void ModifyContestantID(int id)
    {
        m_CurrentChangedContestant = id;
    }

    private void LockButton(int id)
    {
        m_MyContestants[id].sprite = m_LockedContestantSprite;
        m_MyContestants[id].GetComponent<Button>().interactable = false;
        m_MyContestantsRemoveButtons[id].gameObject.SetActive(false);
        m_ContestantNames[id].text = string.Empty;
    }

    private void UnlockButton(int id)
    {
        m_MyContestants[id].sprite = m_NoContestantSprite;
        m_MyContestants[id].GetComponent<Button>().interactable = true;
        m_MyContestantsRemoveButtons[id].gameObject.SetActive(false);
        m_ContestantNames[id].text = string.Empty;
    }

    public void AddContestantsToInit(bool localMulti)
    {
        // Only captures marked converted are passed on, in list order.
        TankPreset[] array = (from sc in m_SumoContestants.Where((ManScreenshot.DecodedCap sc) => sc.converted)
                              select sc.preset).ToArray();
        // Only the preset array and localMulti are filled in; the other arguments are null or
        // false.
        Singleton.Manager<ManGameMode>.inst.NextModeSetting.AddModeInitSetting("SumoContestants", new ModeSumo.Contestants(array, null, null, null, localMulti, false));
    }

    private void ClearContestants()
    {
        m_SumoContestants.Clear();
    }

    private void UpdateGraphics()
    {
        // Filled slots are left as they are. From Count up to index 3, the first empty slot opens
        // for adding and the rest lock; with 1 contestant, slot 1 opens and slots 2 and 3 lock.
        for (int i = m_SumoContestants.Count; i < 4; i++)
        {
            if (i == m_SumoContestants.Count)
            {
                UnlockButton(i);
            }
            else
            {
                LockButton(i);
            }
        }
        // Below two contestants the prompt uses string 2 and local fights are off; from two on it
        // uses string 0.
        if (m_SumoContestants.Count < 2)
        {
            m_DesignOrFightText.text = Singleton.Manager<global::Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuChallenges, 2);
            m_FightLocalButton.interactable = false;
        }
        else
        {
            m_DesignOrFightText.text = Singleton.Manager<global::Localisation>.inst.GetLocalisedString(LocalisationEnums.StringBanks.MenuChallenges, 0);
            m_FightLocalButton.interactable = true;
        }
    }

    private void Awake()
    {
        m_ContestantNames = new Text[m_MyContestants.Length];
        for (int i = 0; i < m_MyContestants.Length; i++)
        {
            // This copy gives each listener its own slot number instead of the loop's last value.
            int j = i;
            // The first Text under each slot, inactive ones included, serves as its name label.
            m_ContestantNames[i] = m_MyContestants[i].GetComponentsInChildren<Text>(true)[0];
            m_MyContestants[i].GetComponent<Button>().onClick.AddListener(delegate
            {
                ModifyContestantID(j);
            });
            m_MyContestantsRemoveButtons[i].onClick.AddListener(delegate
            {
                RemoveContestant(j);
            });
        }
    }

    private void OnDestroy()
    {
        for (int i = 0; i < m_MyContestants.Length; i++)
        {
            // This removes the listeners that Awake added.
            m_MyContestants[i].GetComponent<Button>().onClick.RemoveAllListeners();
            m_MyContestantsRemoveButtons[i].onClick.RemoveAllListeners();
        }
    }

    private void OnDisable()
    {
        m_ClearOnShow = false;
    }
}
