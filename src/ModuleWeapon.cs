using System.Linq;
using UnityEngine;

/// <summary>
/// A gun on a block: while the block is on a tech it fires when that tech's control says so, at the
/// target the control aims at, or else at the nearest tech of another team within its aiming arc,
/// or else along the gun's facing. A shot is a ball of the shot radius
/// flying out to the range, passing through the techs of the firing tech's team; the first block
/// or scenery it meets takes the damage, with the firing tech as its source; resource scenery gives up chunks.
/// </summary>
public class ModuleWeapon : Module
{
    // Seconds between two shots.
    public float m_ShotCooldown = 0.5f;
    public float m_Damage = 10f;
    public float m_Range = 50f;
    public float m_ShotRadius = 1f;
    // How far either side of its facing the gun turns to aim, in degrees.
    public float m_AimArc = 30f;
    public SoundBanks m_FireSound = SoundBanks.GSO_Gun;

    float m_NextShotTime;
    bool m_FireThisFrame;
    bool m_TargetThisFrame;
    Vector3 m_Target;

    void OnManualAimFire(int aim, int fire)
    {
        m_FireThisFrame |= fire != 0;
    }

    void OnTargetedAimFire(Vector3 position, float radius)
    {
        m_TargetThisFrame = true;
        m_Target = position;
    }

    // After every control has had its say this frame.
    void LateUpdate()
    {
        if ((m_FireThisFrame || m_TargetThisFrame) && block.tank && Time.time >= m_NextShotTime)
        {
            m_NextShotTime = Time.time + m_ShotCooldown;
            Vector3 from = block.centreOfMassWorld;
            Fire(new Ray(from, m_TargetThisFrame ? m_Target - from : Aim(from)));
        }
        m_FireThisFrame = false;
        m_TargetThisFrame = false;
    }

    Vector3 Aim(Vector3 from)
    {
        Tank tank = block.tank;
        Vector3 facing = block.trans.forward.SetY(0f);
        Tank target = Singleton.Manager<TankManager>.inst.EnumerateTanks()
            .Where(t => !t.IsFriendly(tank.Team) && (t.boundsCentreWorld - from).magnitude <= m_Range
                && Vector3.Angle(facing, (t.boundsCentreWorld - from).SetY(0f)) <= m_AimArc)
            .OrderBy(t => (t.boundsCentreWorld - from).sqrMagnitude)
            .FirstOrDefault();
        return target ? target.boundsCentreWorld - from : block.trans.forward;
    }

    void Fire(Ray shot)
    {
        Tank tank = block.tank;
        Singleton.Manager<SoundBank>.inst.PlayBankRandom(m_FireSound, shot.origin);
        RaycastHit hit = Physics.SphereCastAll(shot, m_ShotRadius, m_Range, Globals.inst.layerTank.mask | Globals.inst.layerScenery.mask)
            .OrderBy(h => h.distance)
            .FirstOrDefault(h =>
            {
                Tank hitTank = h.collider.GetComponentInParent<Tank>();
                return !h.collider.isTrigger && !(hitTank && hitTank.IsFriendly(tank.Team));
            });
        Damageable target = hit.collider ? hit.collider.GetComponentInParent<Damageable>() : null;
        ResourceDispenser resource = hit.collider ? hit.collider.GetComponentInParent<ResourceDispenser>() : null;
        if (target)
        {
            target.TryToDamage(m_Damage, tank);
        }
        else if (resource)
        {
            resource.Damage(m_Damage, shot.origin);
        }
    }

    void OnAttach()
    {
        block.tank.control.manualAimFireEvent += OnManualAimFire;
        block.tank.control.targetedAimFireEvent += OnTargetedAimFire;
    }

    void OnDetach()
    {
        block.tank.control.manualAimFireEvent -= OnManualAimFire;
        block.tank.control.targetedAimFireEvent -= OnTargetedAimFire;
    }

    ComponentPool.PoolDelegates OnPool()
    {
        block.AttachEvent += OnAttach;
        block.DetachEvent += OnDetach;
        return new ComponentPool.PoolDelegates(null, null);
    }
}
