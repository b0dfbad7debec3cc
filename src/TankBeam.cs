using UnityEngine;

/// <summary>
/// A tech's build beam: while it is on, the tech is held still where it is, to be built on. The
/// player switches it with the beam control (a press switches it once), unless the tutorial holds
/// that back.
/// </summary>
public class TankBeam
{
    Tank m_Tank;
    bool m_ControlHeld;

    public TankBeam(Tank tank)
    {
        m_Tank = tank;
        tank.control.beamControlEvent += OnBeamControl;
    }

    public bool IsActive { get; private set; }

    public void EnableBeam(bool enable)
    {
        IsActive = enable;
        Rigidbody body = m_Tank.rbody;
        body.isKinematic = enable;
        if (enable)
        {
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
        }
    }

    void OnBeamControl(bool held)
    {
        if (held && !m_ControlHeld && !ManGameMode.Mode<ModeMain>.inst.TutorialDisableBeamToggle)
        {
            EnableBeam(!IsActive);
        }
        m_ControlHeld = held;
    }
}
