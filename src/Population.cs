/*
 * Spawns enemy tanks around the player tank and tracks them as the current population. Spawning
 * runs in two phases: scripted waves from spawnWaves while processingSpawnWaves holds, then a
 * dynamic phase that keeps the count under populationLimit, using presets picked by value near the
 * player's. Update drops missing, inactive or distant tanks, applies any pending change to the
 * player damage subscription, and spawns only in automatic mode. SaveData carries wave progress,
 * the spawn timer and population IDs through Save and Load. Start loads the preset table and calls
 * Restart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;

public class Population : Singleton.Manager<Population>
{
    /// <summary>
    /// Settings for one scripted wave. Each spawn from the wave picks one entry of tanks at random,
    /// and repeatTimes is loaded into the repeat counter when UpdateWaveSpawn advances to this
    /// wave.
    /// </summary>
    [Serializable]
    public class SpawnWave
    {
        public List<TankPreset> tanks = new List<TankPreset>();
        /// <summary>
        /// Reloaded into aiSpawnTimer right after each spawn from this wave, so it sets the wait
        /// before the following spawn.
        /// </summary>
        public float startWaveAfterSeconds = 30.0f;
        /// <summary>
        /// Min and max spawn distance from the player; SpawnRandom asserts there are exactly two
        /// entries.
        /// </summary>
        public float[] spawnRadiusRange = new float[] { 20.0f, 40.0f };
        public float m_PatrolRangeMin = 5;
        public float m_PatrolRangeMax = 15;
        public float m_BlockDetatchHealPercentage = 1.0f;
        /// <summary>
        /// Fraction of damage dealt by a population tank that is repaired on each of the player's
        /// Damageable modules.
        /// </summary>
        public float m_PlayerHealPercentage = 0.75f;
        /// <summary>
        /// Seconds after a spawn before the next spawn is forced, even while enemies from the wave
        /// remain.
        /// </summary>
        public float m_WaveTimeout = 180.0f;
        public int repeatTimes = 1;
    }

    /// <summary>
    /// Preset paired with a value offset. Value caches the sum and only changes when Update runs,
    /// which in this class happens once from Start through UpdatePresets.
    /// </summary>
    [Serializable]
    public class WeightedPreset
    {
        public TankPreset preset;
        public int valueModifier;

        public int Value
        {
            get;
            private set;
        }

        public void Update()
        {
            Value = preset.GetValue() + valueModifier;
        }
    }

    public float[] m_SpawnRadiusRange = new float[] { 75.0f, 125.0f };
    /// <summary>
    /// Population tanks farther than this from the player are recycled in Update; the check
    /// compares squared distances.
    /// </summary>
    public float destroyRadiusThreshold = 50.0f;
    public int populationLimit = 10;

    public float spawnIntervalMin = 5.0f;
    public float spawnIntervalMax = 10.0f;

    public float playerRespawnDelay = 5.0f;
    public List<SpawnWave> spawnWaves = new List<SpawnWave>();

    /// <summary>
    /// Maps a uniform random number to a heading. An output of 0 gives -180 degrees, 0.5 gives
    /// straight ahead of the player and 1 gives +180.
    /// </summary>
    public AnimationCurve spawnAngularDistribution;

    public float presetSelectStdDeviation = 100.0f;
    public float presetSelectValueBiasInitial;

    /// <summary>
    /// Persistent state that Save writes as JSON; m_PopulationIDs holds the visible IDs of the
    /// tanks in m_CurrentPopulation.
    /// </summary>
    public class SaveData
    {
        public bool m_Automatic;
        public int spawnWaveCounter;
        public int spawnWaveRepeatCounter;

        public bool processingSpawnWaves = true;
        /// <summary>
        /// Shared countdown: the wave delay during the wave phase and a random spawn interval
        /// during the dynamic phase.
        /// </summary>
        public float aiSpawnTimer = -1.0f;
        public List<int> m_PopulationIDs = new List<int>();
    }

    public PopulationTable m_PopulationTable;
    private List<WeightedPreset> m_AllPresets = new List<WeightedPreset>();
    /// <summary>
    /// Subset of m_AllPresets whose blocks are all discovered or ignored; it stays empty until
    /// RebuildCurrentPopulation runs.
    /// </summary>
    private List<WeightedPreset> m_ValidPopulation = new List<WeightedPreset>();
    private List<Tank> m_CurrentPopulation = new List<Tank>();
    private List<BlockTypes> m_IgnoreOnCheck = new List<BlockTypes>
    {
        BlockTypes.GCCockpit_221,
        BlockTypes.GCCockpit_222,
        BlockTypes.GCCockpit_224,
        BlockTypes.GSOCockpit_111,
        BlockTypes.VENCockpit_111,
        BlockTypes.GSOAIController_111,
    };

    public Population demoVersionPopManager;

    private bool m_RegisteredForPlayerDamageEvent = false;
    /// <summary>
    /// Request flag: Update flips the player damage subscription when this is set and a player tank
    /// exists.
    /// </summary>
    private bool m_ChangePlayerDamageSubscription = false;
    /// <summary>
    /// Set while a wave spawn coroutine is pending, so UpdateWaveSpawn does not start a second one.
    /// </summary>
    private bool m_WaitingForWaveSpawn = false;
    private TankPreset m_LastPresetChosen = null;
    /// <summary>
    /// Not saved. It is float.MaxValue after Load or Restart, so no spawn is forced before the
    /// first wave spawn sets it.
    /// </summary>
    private float m_WaveTimeout = 0;
    private SaveData m_SaveData = new SaveData();

    public float TimeToNextWave
    {
        get { return m_SaveData.spawnWaveCounter < spawnWaves.Count ? m_SaveData.aiSpawnTimer : -1; }
    }

    public int CurrentSize { get { return m_CurrentPopulation.Count; } }

    /// <summary>
    /// An empty string keeps the current SaveData. Saved tanks get their respawn events hooked
    /// again and transient flags are reset, so the next Update subscribes to player damage when
    /// waves run automatically.
    /// </summary>
    public void Load(string saveData)
    {
        if (!saveData.NullOrEmpty())
        {
            m_SaveData = JsonConvert.DeserializeObject<SaveData>(saveData);
            if (m_SaveData != null)
            {
                TrackedVisible tv;
                foreach (int id in m_SaveData.m_PopulationIDs)
                {
                    tv = Singleton.Manager<ManVisible>.inst.GetTrackedVisible(id);
                    if (tv != null)
                        tv.OnRespawnEvent.Subscribe(OnRespawn);
                    else
                        Debug.LogError("Population - Load SavedTankID is not in Visible List");
                }
            }
        }

        m_RegisteredForPlayerDamageEvent = false;
        m_ChangePlayerDamageSubscription = m_SaveData.processingSpawnWaves && m_SaveData.m_Automatic;
        m_LastPresetChosen = null;
        m_WaveTimeout = float.MaxValue;
    }

    public string Save()
    {
        return JsonConvert.SerializeObject(m_SaveData);
    }

    /// <summary>
    /// Returns wave progress to the first wave and turns automatic mode off, so nothing spawns
    /// until automatic mode is set again. With no waves, the dynamic phase is used directly.
    /// </summary>
    public void Restart()
    {
        m_SaveData.processingSpawnWaves = spawnWaves.Count > 0;
        m_SaveData.spawnWaveRepeatCounter = 0;
        m_SaveData.spawnWaveCounter = 0;

        if (spawnWaves.Count > 0)
            m_SaveData.aiSpawnTimer = spawnWaves[0].startWaveAfterSeconds;

        m_SaveData.m_Automatic = false;
        m_RegisteredForPlayerDamageEvent = false;
        m_ChangePlayerDamageSubscription = false;
        m_LastPresetChosen = null;
        m_WaveTimeout = float.MaxValue;
    }

    public void SpawnRandom(TankPreset preset, Action<Tank> callback, float rangeModifier = 1.0f, float angleModifier = 1.0f)
    {
        SpawnRandom(preset, callback, m_SpawnRadiusRange, rangeModifier, angleModifier);
    }

    /// <summary>
    /// Does nothing without a player tank or preset. The position is a random distance in the
    /// range, scaled by rangeModifier, along a heading from spawnAngularDistribution relative to
    /// the player's facing.
    /// </summary>
    public void SpawnRandom(TankPreset preset, Action<Tank> callback, float[] spawnRadiusRange, float rangeModifier = 1.0f, float angleModifier = 1.0f)
    {
        if (!Singleton.playerTank || !preset)
            return;

        d.Assert(spawnRadiusRange.GetLength(0) == 2);
        float distance = UnityEngine.Random.Range(spawnRadiusRange[0], spawnRadiusRange[1]) * rangeModifier;
        float angle = (spawnAngularDistribution.Evaluate(UnityEngine.Random.value) * 360.0f - 180.0f) * angleModifier;

        Transform playerTrans = Singleton.playerTank.trans;

        Quaternion rot = playerTrans.rotation * Quaternion.Euler(0, angle, 0);
        Vector3 pos = playerTrans.position + (rot * (Vector3.forward * distance));

        const float AiTankProtection = 4.0f;
        const float AiTankMax = 10.0f;
        const float AiTankRange = (AiTankMax - AiTankProtection);
        const float AiTankScale = 1.0f / 30.0f;
        // The clearance radius grows with block count: 15 blocks gives 4 + 6 * 0.5 = 7, and 30 or
        // more blocks gives the cap of 10.
        float aiTankRadius = AiTankProtection + AiTankRange * Mathf.Clamp01((float)preset.blockSpecs.Count * AiTankScale);

        // Spawning runs as a coroutine, so the callback fires later; the callbacks here test the
        // tank for null before using it.
        StartCoroutine(Singleton.Manager<ManSpawn>.inst.SpawnTankInFreeSpace(callback, 
            aiTankRadius, preset, ManSpawn.NewEnemyTeam, pos, Quaternion.Euler(0, UnityEngine.Random.value * 360, 0), true, false, true));
    }

    /// <summary>
    /// Only records the request. Update performs the subscribe or unsubscribe, and only while waves
    /// are still being processed.
    /// </summary>
    public void SetAutomatic(bool automatic)
    {
        if (m_SaveData.m_Automatic != automatic)
        {
            m_SaveData.m_Automatic = automatic;
            if (m_SaveData.processingSpawnWaves && m_SaveData.m_Automatic != m_RegisteredForPlayerDamageEvent)
                m_ChangePlayerDamageSubscription = true;
        }
    }

    /// <summary>
    /// While waves run, damage from a population tank is partly undone. With m_PlayerHealPercentage
    /// 0.75 and 100 damage, each Damageable module of the player is repaired by 75.
    /// </summary>
    private void OnPlayerDamaged(float dmg, Component source)
    {
        Tank attacker = source as Tank;
        if (source is Tank)
        {
            if (m_SaveData.spawnWaveCounter < spawnWaves.Count && m_CurrentPopulation.Contains(attacker) &&
                Singleton.playerTank)
            {
                SpawnWave wave = spawnWaves[m_SaveData.spawnWaveCounter];
                foreach (Damageable playerDamage in Singleton.playerTank.EnumerateBlockModules<Damageable>())
                {
                    float healDelta = wave.m_PlayerHealPercentage * dmg;
                    playerDamage.Repair(healDelta);
                }
            }
        }
    }

    /// <summary>
    /// Returns false once the last wave has spawned, which ends the wave phase. Example with two
    /// waves, the second with repeatTimes 2: the first spawn moves the counter to 1 and loads 2,
    /// the next two spawns take the repeat counter to 1 then 0, and the loop then reaches
    /// spawnWaves.Count and returns false.
    /// </summary>
    private bool UpdateWaveSpawn()
    {
        // Counts down only when the wave's tanks are gone and no spawn is pending, or when the
        // timeout has run out.
        if ((m_CurrentPopulation.Count == 0 && !m_WaitingForWaveSpawn) || m_WaveTimeout <= 0)
        {
            if (Singleton.playerTank)
            {
                m_SaveData.aiSpawnTimer -= Time.deltaTime;

                if (m_SaveData.aiSpawnTimer <= 0 || m_WaveTimeout <= 0)
                {
                    m_WaitingForWaveSpawn = true;
                    SpawnWave wave = spawnWaves[m_SaveData.spawnWaveCounter];

                    m_WaveTimeout = wave.m_WaveTimeout;
                    SpawnRandom(wave.tanks.ElementAt(UnityEngine.Random.Range(0, wave.tanks.Count)), WaveSpawnCallback, wave.spawnRadiusRange, 1.0f, 1.0f);
                    m_SaveData.aiSpawnTimer = wave.startWaveAfterSeconds;

                    if (m_SaveData.spawnWaveRepeatCounter > 0)
                        m_SaveData.spawnWaveRepeatCounter -= 1;

                    // A wave with repeatTimes 0 is skipped by this loop.
                    while (m_SaveData.spawnWaveRepeatCounter == 0)
                    {
                        m_SaveData.spawnWaveCounter += 1;

                        if (m_SaveData.spawnWaveCounter == spawnWaves.Count)
                        {
                            if (m_RegisteredForPlayerDamageEvent)
                                m_ChangePlayerDamageSubscription = true;
                            return false;
                        }
                        m_SaveData.spawnWaveRepeatCounter = spawnWaves[m_SaveData.spawnWaveCounter].repeatTimes;
                    }
                }
            }
        }
        m_WaveTimeout -= Time.deltaTime;
        return true;
    }

    /// <summary>
    /// Clears the pending flag even when the spawn failed, so the next wave attempt is not blocked.
    /// </summary>
    void WaveSpawnCallback(Tank tank)
    {
        if (tank)
        {
            AddToPopulation(tank);
            Singleton.Manager<ManOverlay>.inst.RegisterVehicleName(
                Singleton.Manager<ManVisible>.inst.GetTrackedVisible(tank.visible.ID), ManOverlay.NamePanelType.WaveSpawn);
            if (m_SaveData.spawnWaveCounter < spawnWaves.Count)
            {
                SpawnWave wave = spawnWaves[m_SaveData.spawnWaveCounter];
                foreach (ModuleDamage aiDamage in tank.blockman.EnumerateBlockModules<ModuleDamage>())
                {
                    aiDamage.HealOnDetatch(wave.m_BlockDetatchHealPercentage);
                }
                foreach (ModuleDriveBot aiBot in tank.blockman.EnumerateBlockModules<ModuleDriveBot>())
                {
                    aiBot.SetPatrolDist(wave.m_PatrolRangeMin, wave.m_PatrolRangeMax);
                }
            }
        }
        m_WaitingForWaveSpawn = false;
    }

    /// <summary>
    /// Draws a target value around the player's value and returns the valid preset, worth no more
    /// than the player, that is closest to it. Logs a warning and returns null if none qualifies.
    /// </summary>
    private TankPreset GetTankToSpawn()
    {
        float playerValue = Singleton.playerTank.GetValue();
        float targetValue = 0;
        WeightedPreset presetToSpawn = null;
        float deviation = Single.MaxValue;

        // With a player value of 1000, a draw of 1100 becomes a target of 900 below.
        targetValue = Maths.RandomStdDev(playerValue, presetSelectStdDeviation);

        // Reflect anything greater than playerValue around playerValue to be more likely to be less than playerValue
        if (targetValue > playerValue)
            targetValue = playerValue - (targetValue - playerValue);

        foreach (WeightedPreset wp in m_ValidPopulation)
        {
            if (wp.Value <= playerValue)
            {
                float thisDeviation = Mathf.Abs(wp.Value - targetValue);

                // Avoids repeating the last choice: the previously chosen preset can only be taken
                // as the first candidate, and any later qualifying preset replaces it regardless
                // of distance.
                if (thisDeviation < deviation && (wp.preset != m_LastPresetChosen || deviation == Single.MaxValue)
                    || presetToSpawn != null && presetToSpawn.preset == m_LastPresetChosen)
                {
                    deviation = thisDeviation;
                    presetToSpawn = wp;
                }
            }
        }

        if (presetToSpawn != null)
        {
            d.CLog("Population", "GetPresetToSpawn chose", presetToSpawn.preset.name, "target", targetValue, "current",
                playerValue, "deviation", Mathf.Abs(presetToSpawn.Value - playerValue));
            m_LastPresetChosen = presetToSpawn.preset;
            return presetToSpawn.preset;
        }
        Debug.LogWarning("Population manager failed to find a preset to spawn");
        m_LastPresetChosen = null;
        return null;
    }

    public void SpawnRandomOfPlayerSize()
    {
        SpawnRandom(GetTankToSpawn(), null);
    }

    /// <summary>
    /// The timer only runs while the population is below populationLimit; tanks join the population
    /// in DynamicSpawnCallback, after the spawn completes.
    /// </summary>
    private void UpdateDynamicPopulation()
    {
        if (m_CurrentPopulation.Count < populationLimit)
        {
            m_SaveData.aiSpawnTimer -= Time.deltaTime;
            if (m_SaveData.aiSpawnTimer <= 0 && Singleton.playerTank)
            {
                SpawnRandom(GetTankToSpawn(), DynamicSpawnCallback);
                m_SaveData.aiSpawnTimer = UnityEngine.Random.Range(spawnIntervalMin, spawnIntervalMax);
            }
        }
    }

    private void DynamicSpawnCallback(Tank tank)
    {
        if (tank)
        {
            AddToPopulation(tank);
        }
    }

    private void AddToPopulation(Tank tank)
    {
        m_CurrentPopulation.Add(tank);
        m_SaveData.m_PopulationIDs.Add(tank.visible.ID);
    }

    private void RemoveFromPopulation(Tank tank)
    {
        m_CurrentPopulation.Remove(tank);
        m_SaveData.m_PopulationIDs.Remove(tank.visible.ID);
    }

    private void OnRespawn(Visible visible)
    {
        m_CurrentPopulation.Add(visible.tank);
    }

    private void UpdatePresets()
    {
        foreach (WeightedPreset wp in m_AllPresets)
        {
            wp.Update();
        }
    }

    public bool IsInCurrentPopulation(Tank tank)
    {
        return m_CurrentPopulation.Contains(tank);
    }

    /// <summary>
    /// Keeps each preset whose every block type is in m_IgnoreOnCheck or discovered in the current
    /// save; reruns on each BlockDiscovered event.
    /// </summary>
    public void RebuildCurrentPopulation()
    {
        m_ValidPopulation = m_AllPresets.Where(p => p.preset.blockSpecs.Select(x => x.m_BlockType)
                                                    .All(b => m_IgnoreOnCheck.Contains(b) || Singleton.Manager<ManSaveGame>.inst.CurrentState.IsItemDiscovered(new ItemTypeInfo(ObjectTypes.Block, (int)b))))
                                                    .ToList();

        Debug.Log("current population: " + string.Join(" ", m_ValidPopulation.Select(wp => wp.preset.name).ToArray()));
    }

    void BlockDiscovered(BlockTypes blockDiscovered)
    {
        RebuildCurrentPopulation();
    }

    /// <summary>
    /// Loads the presets, caches their values once, then calls Restart; m_ValidPopulation is not
    /// built here.
    /// </summary>
    private void Start()
    {
        ManGameMode.Mode<ModeMain>.inst.BlockDiscovered.Subscribe(BlockDiscovered);

        m_AllPresets = m_PopulationTable.m_Population;
        UpdatePresets();
        Restart();
    }

    private void Update()
    {
        for (int i = m_CurrentPopulation.Count - 1; i >= 0; i --)
        {
            Tank tank = m_CurrentPopulation[i];

            if (!tank || !tank.gameObject.activeInHierarchy)
            {
                RemoveFromPopulation(tank);
            }
            else if (Singleton.playerTank)
            {
                if ((tank.trans.position - Singleton.playerTank.trans.position).sqrMagnitude > destroyRadiusThreshold * destroyRadiusThreshold)
                {
                    tank.trans.Recycle();
                    RemoveFromPopulation(tank);
                }
            }
        }

        // Waits for a player tank before applying a pending subscription change, then flips the
        // registered state.
        if (m_ChangePlayerDamageSubscription && Singleton.playerTank)
        {
            if (m_RegisteredForPlayerDamageEvent)
                Singleton.playerTank.DamageEvent.Unsubscribe(OnPlayerDamaged);
            else
                Singleton.playerTank.DamageEvent.Subscribe(OnPlayerDamaged);

            m_RegisteredForPlayerDamageEvent = !m_RegisteredForPlayerDamageEvent;
            m_ChangePlayerDamageSubscription = false;
        }

        // Nothing spawns unless automatic, outside attract mode and while terrain is not
        // generating; the pruning and subscription steps above still run.
        if (!m_SaveData.m_Automatic || Singleton.Manager<ManGameMode>.inst.IsCurrent<ModeAttract>()
            || (Singleton.Manager<ManTerrain>.inst.Generating))
            return;

        if (m_SaveData.processingSpawnWaves)
        {
            m_SaveData.processingSpawnWaves = UpdateWaveSpawn();
        }
        else
        {
            UpdateDynamicPopulation();
        }
    }

    /// <summary>
    /// Draws only when the object is selected in the editor: the spawn range bounds, the destroy
    /// radius and raised lines to each live population tank.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (!gameObject.EditorSelected())
            return;

        Vector3 pos = Singleton.playerTank ? Singleton.playerTank.trans.position : Vector3.zero;

        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(pos, m_SpawnRadiusRange[0]);
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(pos, m_SpawnRadiusRange[1]);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(pos, destroyRadiusThreshold);
        Gizmos.color = Color.magenta;
        foreach (Tank tank in m_CurrentPopulation)
        {
            if (tank)
                Gizmos.DrawLine(pos + new Vector3(0, 10, 0), tank.transform.position + new Vector3(0, 10, 0));
        }
    }
}
