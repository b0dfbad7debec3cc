/*
 * Turns held items into a crafted output item. At pool time it gathers the open recipes and gives
 * them to ModuleHolding as its accept list. On each heartbeat while nothing is being consumed, it
 * looks for an exact recipe match among the held items. For player-team tanks it then charges the
 * recipe cost, and if payment fails it stops accepting for m_RejectionTime. Once the recipe runs,
 * every held item plays a Consume animation. The first Consume completion spawns the output, and
 * the output's PopIn completion ends the cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(ModuleHoldAnim))]
[RequireComponent(typeof(ModuleHolding))]
[RequireComponent(typeof(ModuleHoldBeam))]
public class ModuleFabricator : Module
{
	public string[] m_RecipeListNames;

	public ItemTypeInfo[] m_RecipeOutputs;

	public float m_RejectionTime = 2f;

	public bool m_EjectOutputs = true;

	private ModuleHolding m_Holding;

	private ModuleHoldAnim m_HoldAnim;

	private ModuleHoldBeam m_HoldBeam;

	private ParticleSystem[] m_Particles;

	private Spinner[] m_Spinners;

	/// <summary>
	/// Distinct recipes from the named lists plus output matches; this same list instance is what
	/// gets passed to m_Holding.SetRecipes.
	/// </summary>
	private List<RecipeTable.Recipe> m_OpenRecipes = new List<RecipeTable.Recipe>(0);

	private bool m_Consuming;

	private bool m_MyDebugMenuIsActive;

	private RecipeTable.Recipe m_OpenModeRecipeCompleted;

	private int m_NumRecipeOutputs;

	private int m_NumRecipeListNames;

	/// <summary>
	/// Zero means no timeout is pending; otherwise it holds the Time.time at which the pending
	/// rejection step happens.
	/// </summary>
	private float m_RejectionTimeout;

	private void SpawnItem(ItemTypeInfo item)
	{
		Vector3 firstStackBaseWorld = m_HoldBeam.FirstStackBaseWorld;
		Visible visible = Singleton.Manager<ManSpawn>.inst.SpawnItem(item, firstStackBaseWorld, Quaternion.identity, false, false, false);
		if ((bool)visible)
		{
			m_Holding.TakeItem(visible, true, true);
			m_HoldAnim.StartAnimation(ModuleHoldAnim.AnimType.PopIn, visible, firstStackBaseWorld);
		}
		else
		{
			d.Assert(false, "failed to spawn item:", item.name);
		}
	}

	private void SetAnimating(bool animating)
	{
		ParticleSystem[] particles = m_Particles;
		foreach (ParticleSystem particleSystem in particles)
		{
			if (animating)
			{
				particleSystem.Play();
			}
			else
			{
				particleSystem.Stop();
			}
		}
		Spinner[] spinners = m_Spinners;
		foreach (Spinner spinner in spinners)
		{
			spinner.autoSpin = animating;
		}
	}

	private void InitOpenRecipes()
	{
		IEnumerable<RecipeTable.Recipe> first = Singleton.Manager<RecipeManager>.inst.EnumerateNamedRecipeLists(m_RecipeListNames);
		// Recipes from the whole table whose output equals any entry of m_RecipeOutputs.
		IEnumerable<RecipeTable.Recipe> second = from r in Singleton.Manager<RecipeManager>.inst.EnumerateAllRecipes()
			where m_RecipeOutputs.Any((ItemTypeInfo o) => o == r.m_Output)
			select r;
		m_OpenRecipes.Clear();
		// Distinct drops recipes found by both queries, so each recipe is checked only once per
		// heartbeat.
		m_OpenRecipes.AddRange(first.Concat(second).Distinct());
	}

	private void CheckRecipeCompletion()
	{
		// A null accept list means a rejection or a finished spawn cleared it, and it is restored
		// only once the timeout has passed.
		if (m_Holding.AcceptingRecipeList == null)
		{
			// Example: with m_RejectionTime 2 and a rejection at time 10, the timeout is 12, so
			// accepting resumes on the first heartbeat at or after 12.
			if (m_RejectionTimeout != 0f && Time.time < m_RejectionTimeout)
			{
				return;
			}
			m_Holding.SetRecipes(m_OpenRecipes);
			m_RejectionTimeout = 0f;
		}
		if (m_Holding.NumContents != 0)
		{
			foreach (RecipeTable.Recipe openRecipe in m_OpenRecipes)
			{
				// The first recipe whose inputs exactly match the held item types wins; a partial
				// match leaves m_OpenModeRecipeCompleted unchanged.
				if (openRecipe.CheckCompletion(m_Holding.Contents.Select((Visible v) => v.m_ItemType)) == RecipeTable.Recipe.CompletionState.CompleteExact)
				{
					m_OpenModeRecipeCompleted = openRecipe;
					break;
				}
			}
		}
		if (m_OpenModeRecipeCompleted != null)
		{
			// Only player-team tanks pay the recipe cost; other teams go straight to consuming.
			if (block.tank.Team == ManSpawn.PlayerTeam && !Singleton.Manager<ManSaveGame>.inst.CurrentState.PayMoney(m_OpenModeRecipeCompleted.m_Cost))
			{
				if (m_RejectionTimeout == 0f)
				{
					m_RejectionTimeout = Time.time + m_RejectionTime;
				}
				if (m_RejectionTimeout > 0f && Time.time >= m_RejectionTimeout)
				{
					m_Holding.SetRecipes(null);
					m_RejectionTimeout = Time.time + m_RejectionTime;
					m_OpenModeRecipeCompleted = null;
				}
			}
			else
			{
				foreach (Visible content in m_Holding.Contents)
				{
					m_HoldAnim.StartAnimation(ModuleHoldAnim.AnimType.Consume, content, block.centreOfMassWorld);
				}
				// Keeps OnBeforeHeartbeat from re-checking recipes until the first Consume
				// animation completes.
				m_Consuming = true;
				SetAnimating(true);
			}
		}
	}

	private void ResetState()
	{
		m_Holding.SetRecipes(null);
		m_OpenModeRecipeCompleted = null;
		m_Consuming = false;
		SetAnimating(false);
		m_RejectionTimeout = 0f;
	}

	private void BeginSpawning()
	{
		// Relies on m_OpenModeRecipeCompleted still holding the recipe that CheckRecipeCompletion
		// matched.
		SpawnItem(m_OpenModeRecipeCompleted.m_Output);
		m_OpenModeRecipeCompleted = null;
	}

	private void FinishSpawning()
	{
		SetAnimating(false);
		m_OpenModeRecipeCompleted = null;
		// When m_EjectOutputs is false, the accept list is left as it is, so the output stays
		// among the held items.
		if (m_EjectOutputs)
		{
			m_Holding.SetRecipes(null);
			m_RejectionTimeout = Time.time + m_RejectionTime;
		}
	}

	private void OnAttach()
	{
		ResetState();
	}

	private void OnDetach()
	{
		ResetState();
	}

	private void OnBeforeHeartbeat(int dummy)
	{
		if (!m_Consuming)
		{
			CheckRecipeCompletion();
		}
	}

	private void OnAnimComplete(ModuleHoldAnim.AnimType animType, Visible item)
	{
		// Completions that arrive while the block is not on a tank are ignored entirely, including
		// the recycling of consumed items.
		if (!block.tank)
		{
			return;
		}
		switch (animType)
		{
		case ModuleHoldAnim.AnimType.Consume:
			item.trans.Recycle(true);
			// Only the first Consume completion spawns the output; the later completions just
			// recycle their item.
			if (m_Consuming)
			{
				BeginSpawning();
				m_Consuming = false;
			}
			break;
		case ModuleHoldAnim.AnimType.PopIn:
			FinishSpawning();
			break;
		}
	}

	private ComponentPool.PoolDelegates OnPool()
	{
		// Must run before SetRecipes so the holding module receives the filled list.
		InitOpenRecipes();
		m_Holding = GetComponent<ModuleHolding>();
		m_Holding.m_AcceptMode = ModuleHolding.AcceptMode.RecipeList;
		m_Holding.m_PassingMode = ModuleHolding.PassingMode.IfNotAccepted;
		m_Holding.SetRecipes(m_OpenRecipes);
		m_Holding.BeforeHeartbeatEvent.Subscribe(OnBeforeHeartbeat);
		m_HoldAnim = GetComponent<ModuleHoldAnim>();
		m_HoldAnim.AnimCompleteEvent.Subscribe(OnAnimComplete);
		m_HoldBeam = GetComponent<ModuleHoldBeam>();
		block.AttachEvent += OnAttach;
		block.DetachEvent += OnDetach;
		m_Particles = GetComponentsInChildren<ParticleSystem>(true);
		m_Spinners = GetComponentsInChildren<Spinner>(true);
		return new ComponentPool.PoolDelegates(OnSpawn, null);
	}

	private void OnSpawn()
	{
		m_Consuming = false;
		SetAnimating(false);
	}
}
