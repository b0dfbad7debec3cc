using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The checkpoint race challenge: the player's tech starts at the start of the course and drives
/// through its gates in turn, against the clock. The next gate stands apart by its colours and the
/// direction marker points at it; through the last the clock stops, and a time better than the
/// best becomes the best.
/// </summary>
public class ModeCheckpointChallenge : ManGameMode.Mode<ModeCheckpointChallenge>
{
    public BiomeMap m_BiomeMap;
    public string m_Seed = "course";
    public TankPreset m_PlayerPreset;
    public PositionWithFacing m_Start = new PositionWithFacing(Vector3.zero, Vector3.forward);
    // The gates in the order they are driven through, each facing the way it is driven.
    public PositionWithFacing[] m_Course = new PositionWithFacing[0];
    public float m_GateWidth = 20f;
    public float m_GateHeight = 10f;
    public Checkpoint m_CheckpointPrefab;
    public UICheckpointChallengeHUD m_HUDPrefab;
    public Color m_NextGateInner = Color.green;
    public Color m_NextGateOuter = Color.white;
    public Color m_GateInner = Color.blue;
    public Color m_GateOuter = Color.white;
    public ManDirectionPointer.PointerColourRange m_MarkerColours = new ManDirectionPointer.PointerColourRange();

    // Miles an hour in a metre a second.
    const float k_MphPerMetrePerSecond = 2.237f;

    List<Checkpoint> m_Gates = new List<Checkpoint>();
    UICheckpointChallengeHUD m_HUD;
    int m_NextGate;
    bool m_Racing;
    float m_TopSpeed;

    /// <summary>
    /// The best time of the course so far (0: none yet).
    /// </summary>
    public float BestTime { get; private set; }

    public override ManGameMode.GameType GetGameType()
    {
        return ManGameMode.GameType.Challenge;
    }

    public override IEnumerator Enter(InitSettings initSettings)
    {
        Singleton.Manager<ManGameMode>.inst.ClearModeInitSettings();
        Singleton.cameraTrans.position = m_Start.position;
        Singleton.Manager<ManTerrain>.inst.SetBiomeMap(m_BiomeMap, m_Seed);
        while (Singleton.Manager<ManTerrain>.inst.Generating)
        {
            yield return null;
        }
        Tank tank = Singleton.Manager<ManSpawn>.inst.SpawnTank(m_PlayerPreset, ManSpawn.PlayerTeam, m_Start.position, m_Start.orientation, true, false, true);
        Singleton.Manager<TankManager>.inst.SetPlayerTank(tank);
        foreach (PositionWithFacing place in m_Course)
        {
            Checkpoint gate = m_CheckpointPrefab.Spawn();
            gate.Place(place.position, place.forward);
            gate.SetWidth(m_GateWidth);
            gate.StretchColliderAndHeight(gate.transform.position.y, m_GateHeight);
            m_Gates.Add(gate);
        }
        m_HUD = m_HUDPrefab.Spawn();
        Singleton.Manager<ManHUD>.inst.AddHudElement(m_HUD.transform as RectTransform, ManHUD.HUDElementType.ModeTimer);
        m_HUD.Init(BestTime > 0f ? TimeString(BestTime) : "--:--:--");
        m_HUD.m_Timer.Restart();
        m_TopSpeed = 0f;
        SetNextGate(0);
        m_Racing = true;
    }

    public override void Exit(bool despawn)
    {
        m_Racing = false;
        foreach (Checkpoint gate in m_Gates)
        {
            gate.Recycle();
        }
        m_Gates.Clear();
        if (m_HUD)
        {
            m_HUD.Recycle(false);
            m_HUD = null;
        }
    }

    void SetNextGate(int next)
    {
        m_NextGate = next;
        for (int i = 0; i < m_Gates.Count; i++)
        {
            m_Gates[i].SetBeamColours(i == next ? m_NextGateInner : m_GateInner, i == next ? m_NextGateOuter : m_GateOuter);
        }
    }

    // Whether the point is within the gate's trigger, that is, going through it.
    static bool InGate(Checkpoint gate, Vector3 position)
    {
        Vector3 local = gate.trigger.transform.InverseTransformPoint(position) - gate.trigger.center;
        Vector3 half = gate.trigger.size * 0.5f;
        return Mathf.Abs(local.x) <= half.x && Mathf.Abs(local.y) <= half.y && Mathf.Abs(local.z) <= half.z;
    }

    static string TimeString(float time)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", (int)time / 60, (int)time % 60, (int)(time * 100) % 100);
    }

    void Update()
    {
        Tank tank = Singleton.playerTank;
        if (!m_Racing || !tank)
        {
            return;
        }
        float speed = tank.rbody.velocity.magnitude * k_MphPerMetrePerSecond;
        m_TopSpeed = Mathf.Max(m_TopSpeed, speed);
        m_HUD.SetSpeed(speed);
        m_HUD.SetTopSpeed(m_TopSpeed);
        if (InGate(m_Gates[m_NextGate], tank.boundsCentreWorld))
        {
            if (m_NextGate + 1 < m_Gates.Count)
            {
                SetNextGate(m_NextGate + 1);
            }
            else
            {
                // Through the last gate: the clock stops on the time.
                m_Racing = false;
                m_HUD.m_Timer.Stop();
                float time = m_HUD.m_Timer.CurrentTime();
                if (BestTime <= 0f || time < BestTime)
                {
                    BestTime = time;
                    m_HUD.SetBestTime(TimeString(BestTime));
                }
                SetNextGate(-1);
                return;
            }
        }
        Singleton.Manager<ManDirectionPointer>.inst.SetNextMarker(tank.boundsCentreWorld, m_Gates[m_NextGate].transform.position, m_MarkerColours);
    }
}
