/*
 * Burns held items to supply energy. Each Update while on a tank builds one single-item recipe for
 * every consumable whose powerOutput fits the regulator's spare storage for m_EnergyType, and sets
 * these as the accept list, or null when none fit. On heartbeat, an exact match starts Consume
 * animations for all held items. A finished animation recycles its item and records it. The next
 * UpdateSupplyEvent then supplies that item's powerOutput.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(ModuleHolding))]
[RequireComponent(typeof(ModuleEnergy))]
[RequireComponent(typeof(ModuleHoldAnim))]
public class ModuleGenerator : Module
{
	[Serializable]
	public struct Consumable
	{
		public ItemTypeInfo item;

		/// <summary>
		/// The energy supplied per consumed item, and also the spare capacity the regulator needs
		/// before this item is accepted.
		/// </summary>
		public float powerOutput;
	}

	public EnergyRegulator.EnergyType m_EnergyType;

	public Consumable[] m_Consumables;

	public float m_ReadyCapacityEpsilon = 0.5f;

	private ModuleEnergy m_ModuleEnergy;

	private ModuleHolding m_Holding;

	private ModuleHoldAnim m_HoldAnim;

	private List<RecipeTable.Recipe> m_RequestRecipes = new List<RecipeTable.Recipe>(5);

	private bool m_Consuming;

	/// <summary>
	/// Set when a Consume animation finishes and cleared once its energy is supplied; only one item
	/// is held, so a second completion before the supply event replaces the first.
	/// </summary>
	private Visible m_ConsumedItem;

	private void UpdateRecipeList(float maximumPower)
	{
		m_RequestRecipes.Clear();
		Consumable[] consumables = m_Consumables;
		for (int i = 0; i < consumables.Length; i++)
		{
			Consumable consumable = consumables[i];
			// Example: with spare capacity 30, a consumable at 20 gets a recipe and one at 50 does
			// not.
			if (consumable.powerOutput <= maximumPower)
			{
				RecipeTable.Recipe.InputItem[] array = new RecipeTable.Recipe.InputItem[1];
				RecipeTable.Recipe.InputItem inputItem = new RecipeTable.Recipe.InputItem();
				inputItem.m_Item = consumable.item;
				inputItem.m_Quantity = 1;
				array[0] = inputItem;
				RecipeTable.Recipe item = new RecipeTable.Recipe
				{
					m_InputItems = array
				};
				m_RequestRecipes.Add(item);
			}
		}
	}

	private void OnUpdateSupplyEnergy(int dummy)
	{
		if ((bool)m_ConsumedItem)
		{
			// Single throws unless exactly one consumable entry has this item type.
			float enumDef = m_Consumables.Single((Consumable c) => c.item == m_ConsumedItem.m_ItemType).powerOutput;
			m_ModuleEnergy.Supply(m_EnergyType, enumDef);
			m_ConsumedItem = null;
		}
	}

	private void OnAnimComplete(ModuleHoldAnim.AnimType animType, Visible item)
	{
		if ((bool)block.tank)
		{
			d.Assert(animType == ModuleHoldAnim.AnimType.Consume);
			item.trans.Recycle(true);
			m_ConsumedItem = item;
			// Clearing this after the first completion lets the heartbeat resume matching.
			m_Consuming = false;
		}
	}

	private void OnBeforeHeartbeat(int dummy)
	{
		if (m_Consuming)
		{
			return;
		}
		if (m_Holding.NumContents != 0)
		{
			foreach (RecipeTable.Recipe requestRecipe in m_RequestRecipes)
			{
				// Only an exact match starts consumption; a partial match keeps the items waiting.
				if (requestRecipe.CheckCompletion(m_Holding.Contents.Select((Visible v) => v.m_ItemType)) == RecipeTable.Recipe.CompletionState.CompleteExact)
				{
					m_Consuming = true;
					break;
				}
			}
		}
		if (m_Consuming)
		{
			foreach (Visible content in m_Holding.Contents)
			{
				m_HoldAnim.StartAnimation(ModuleHoldAnim.AnimType.Consume, content, block.centreOfMassWorld);
			}
			m_Holding.SetRecipes(null);
		}
	}

	private void PrePool()
	{
	}

	private ComponentPool.PoolDelegates OnPool()
	{
		m_ModuleEnergy = GetComponent<ModuleEnergy>();
		m_ModuleEnergy.UpdateSupplyEvent.Subscribe(OnUpdateSupplyEnergy);
		m_Holding = GetComponent<ModuleHolding>();
		m_Holding.BeforeHeartbeatEvent.Subscribe(OnBeforeHeartbeat);
		m_Holding.m_AcceptMode = ModuleHolding.AcceptMode.RecipeList;
		m_Holding.m_PassingMode = ModuleHolding.PassingMode.IfNotAccepted;
		m_HoldAnim = GetComponent<ModuleHoldAnim>();
		m_HoldAnim.AnimCompleteEvent.Subscribe(OnAnimComplete);
		return new ComponentPool.PoolDelegates(OnSpawn, OnRecycle);
	}

	private void OnSpawn()
	{
		m_Consuming = false;
		m_ConsumedItem = null;
		// The accept list stays empty until the first Update on a tank rebuilds it.
		m_RequestRecipes.Clear();
		m_Holding.SetRecipes(null);
	}

	private void OnRecycle()
	{
	}

	private void Update()
	{
		if ((bool)block.tank)
		{
			float spareStorageCapacity = block.tank.EnergyRegulator.GetSpareStorageCapacity(m_EnergyType);
			UpdateRecipeList(spareStorageCapacity);
			if (m_RequestRecipes.Count != 0)
			{
				m_Holding.SetRecipes(m_RequestRecipes);
			}
			else
			{
				m_Holding.SetRecipes(null);
			}
		}
	}
}
