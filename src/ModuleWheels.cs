using UnityEngine;

/// <summary>
/// The wheels of a block: while the block is on a tech they take that tech's drive and turn and
/// move it over the ground, forward and back with drive and round with turn (a positive turn is to
/// the left), harder while boosting. Every wheel block of a tech adds its push. They push with what
/// the control sent for the frame (the fixed steps run before the frame's Update), and not at all
/// when it sent nothing.
/// </summary>
public class ModuleWheels : Module
{
    // The push of this block's wheels at full drive.
    public float m_DriveForce = 100f;
    // The twist of this block's wheels at full turn.
    public float m_TurnTorque = 30f;
    // How much harder they push while boosting.
    public float m_BoostMultiplier = 1.5f;

    float m_Drive;
    float m_Turn;
    bool m_Boost;
    int m_SentFrame = -2;

    void OnDriveControl(float drive, float turn)
    {
        m_SentFrame = Time.frameCount;
        m_Drive = drive;
        m_Turn = turn;
    }

    void OnBoostControl(bool boost)
    {
        m_Boost = boost;
    }

    void FixedUpdate()
    {
        Tank tank = block.tank;
        if (!tank || !tank.grounded || Time.frameCount - m_SentFrame > 1)
        {
            return;
        }
        float push = m_Boost ? m_BoostMultiplier : 1f;
        tank.rbody.AddForce(tank.trans.forward * (m_Drive * m_DriveForce * push), ForceMode.Force);
        tank.rbody.AddTorque(tank.trans.up * (-m_Turn * m_TurnTorque), ForceMode.Force);
    }

    void OnAttach()
    {
        block.tank.control.driveControlEvent += OnDriveControl;
        block.tank.control.boostControlEvent += OnBoostControl;
    }

    void OnDetach()
    {
        block.tank.control.driveControlEvent -= OnDriveControl;
        block.tank.control.boostControlEvent -= OnBoostControl;
    }

    ComponentPool.PoolDelegates OnPool()
    {
        block.AttachEvent += OnAttach;
        block.DetachEvent += OnDetach;
        return new ComponentPool.PoolDelegates(null, null);
    }
}
