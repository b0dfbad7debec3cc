/*
 * Makes a block hold loose blocks and resource chunks in a floating column above an attractor
 * point. It picks items up from the tank's vision, passes them to linked holders, and releases
 * them when they drift too far out. Each FixedUpdate rebuilds the neighbour list if the tank
 * structure changed, pushes ready items to neighbours, picks up at most one new item, and applies
 * flotation forces, while Update draws a beam per held item. An item counts as held only while its
 * Visible.holder points back at this module, and passes remove entries where it no longer does. An
 * optional filter and request list restrict what is accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ModuleHoldingBeam : Module
{
	/// <summary>
	/// Decides which visibles a holder accepts, either by object type or by a name list; a filter
	/// left in the None state accepts everything.
	/// </summary>
	private class ItemFilter
	{
		private enum Type
		{
			None,
			VisibleTypeRequired,
			VisibleTypeProhibited,
			NameListInclusive,
			NameListExclusive
		}

		private Type type;

		private string[] namesToCheck;

		private List<ObjectTypes> typesToCheck = new List<ObjectTypes>();

		/// <summary>
		/// A null list leaves the filter as None; duplicate types are stored once.
		/// </summary>
		public ItemFilter(List<ObjectTypes> objectsToPickup, bool inclusive)
		{
			if (objectsToPickup != null)
			{
				foreach (ObjectTypes item in objectsToPickup)
				{
					if (!typesToCheck.Contains(item))
					{
						typesToCheck.Add(item);
					}
				}
				type = (inclusive ? Type.VisibleTypeRequired : Type.VisibleTypeProhibited);
			}
		}

		/// <summary>
		/// An empty name list leaves the filter as None, so it accepts every item.
		/// </summary>
		public ItemFilter(string[] nameList, bool inclusive)
		{
			if (nameList.Length != 0)
			{
				namesToCheck = nameList;
				type = ((!inclusive) ? Type.NameListExclusive : Type.NameListInclusive);
			}
		}

		public bool Accepts(Visible item)
		{
			bool inclusive = true;
			switch (type)
			{
			case Type.None:
				return true;
			case Type.VisibleTypeRequired:
				return typesToCheck.Contains(item.type);
			case Type.VisibleTypeProhibited:
				return !typesToCheck.Contains(item.type);
			case Type.NameListExclusive:
				inclusive = false;
				break;
			}
			// Chunks are named by their resource and blocks by their block name; the inclusive
			// name list falls through to here from the switch.
			string name = ((item.type == ObjectTypes.Chunk) ? item.pickup.resource : ((item.type != ObjectTypes.Block) ? null : item.block.name));
			d.Assert(!name.NullOrEmpty());
			// inclusive is true for an inclusive list and false for an exclusive one, so the result
			// is membership or its inverse.
			return inclusive == namesToCheck.Contains(name);
		}
	}

	/// <summary>
	/// Holds the exact set of item types a holder may end up with, matching each held item to one
	/// unused slot.
	/// </summary>
	private class RequestList
	{
		private ItemTypeInfo[] resourceList;

		public bool Any { get; private set; }

		public int Count
		{
			get
			{
				return resourceList.Length;
			}
		}

		public RequestList(ItemTypeInfo[] resourceNames, bool any = false)
		{
			resourceList = resourceNames;
			Any = any;
		}

		/// <summary>
		/// Returns false if the current contents already fail to fit. Otherwise it returns true for
		/// a null item, or true if the item fills a still-free slot. Example: slots [A, A, B] with
		/// contents [A]: slot 0 is used, so item A takes slot 1 and passes, while item C matches no
		/// slot and fails.
		/// </summary>
		public bool Accepts(Visible item, List<HeldItem> contents)
		{
			bool[] array = new bool[resourceList.Length];
			foreach (HeldItem content in contents)
			{
				int i = 0;
				for (; i < resourceList.Length; i++)
				{
					if (!array[i] && content.visible.m_ItemType == resourceList[i])
					{
						array[i] = true;
						break;
					}
				}
				// The loop ran off the end, so this held item fits no free slot.
				if (i == resourceList.Length)
				{
					return false;
				}
			}
			if (!item)
			{
				return true;
			}
			if (item.type != ObjectTypes.Chunk && item.type != ObjectTypes.Block)
			{
				return false;
			}
			for (int j = 0; j < resourceList.Length; j++)
			{
				if (!array[j] && item.m_ItemType == resourceList[j])
				{
					return true;
				}
			}
			return false;
		}
	}

	public class HeldItem
	{
		public Visible visible;

		public float receivedFromAngle;

		public float readyTime;

		public int neighbourAcquireFrame;

		public bool animating;

		/// <summary>
		/// An item may be passed on or released only after its passing delay has run out and while
		/// it is not animating.
		/// </summary>
		public bool ready
		{
			get
			{
				return Time.time >= readyTime && !animating;
			}
		}

		public HeldItem(Visible visible, float angle, float readyTimeout)
		{
			this.visible = visible;
			receivedFromAngle = angle;
			readyTime = Time.time + readyTimeout;
			neighbourAcquireFrame = -1;
			animating = false;
		}
	}

	private class AdjacentHolder
	{
		public float angle;

		public ModuleHoldingBeam holdingBeam;

		public AdjacentHolder(float a, ModuleHoldingBeam h)
		{
			angle = a;
			holdingBeam = h;
		}
	}

	[Serializable]
	private class SerialData : Module.SerialData<SerialData>
	{
		public int[] contentsIDs;

		public bool locked;
	}

	[Serializable]
	public class ScaleRatio
	{
		public float maxOutput = 1f;

		public float maxInput = 1f;

		/// <summary>
		/// Maps input linearly onto the output range and clamps it. Example: maxInput 4 and
		/// maxOutput 2 turn 3 into 1.5, and turn 10 into 5, which is clamped to 2.
		/// </summary>
		public float Scale(float input)
		{
			return Mathf.Clamp(input * (maxOutput / maxInput), 0f - maxOutput, maxOutput);
		}

		/// <summary>
		/// Keeps the direction and scales the length the same way, capping it at maxOutput once the
		/// input is longer than maxInput.
		/// </summary>
		public Vector3 Scale(Vector3 input)
		{
			float length = input.magnitude;
			if (length > maxInput)
			{
				return input * maxOutput / length;
			}
			return input * (maxOutput / maxInput);
		}
	}

	[Serializable]
	public struct FloatParams
	{
		public float drag;

		public float tangentialDrag;

		public float dropRadius;

		public float vehicleAccelInfluence;

		public float columnRadius;

		public float pullStrength;

		public float heightPerItem;

		public float baseHeight;
	}

	private const int defaultNumNeighbours = 6;

	public ScaleRatio spinTorqueRatio;

	public float readySpinSpeed = 1f;

	public float pickupRange = 2.75f;

	public float pickupYMin = -1f;

	public float pickupInterval = 0.5f;

	public float passingYTolerance = 1f;

	public float passingTime = 1.5f;

	public bool isStorage;

	public bool isReceiver;

	public int neighbourDistanceGranularity = 2;

	public float maximumMass = 3f;

	public int maxContents = 1;

	public bool canPassItems = true;

	public bool m_CanTakeFromOtherBeams = true;

	/// <summary>
	/// Distances here are measured in columnRadius units where they are compared with radii in
	/// FloatHeldItem.
	/// </summary>
	public FloatParams flotationParameters = new FloatParams
	{
		drag = 5f,
		tangentialDrag = 1f,
		dropRadius = 3f,
		vehicleAccelInfluence = 1.5f,
		columnRadius = 1f,
		pullStrength = 300f,
		heightPerItem = 0.7f,
		baseHeight = 1f
	};

	public List<ObjectTypes> m_ObjectFliterTypes;

	public bool m_AcceptFilterList;

	public bool updateTestFilter;

	public Transform attractorPoint;

	public WibbleBeam beamEffectPrefab;

	private ModuleVision vision;

	private List<HeldItem> contents = new List<HeldItem>();

	private ItemFilter currentFilter;

	private RequestList currentRequest;

	/// <summary>
	/// Kept sorted by horizontal angle from this hover point so the passing search can walk round
	/// the neighbours in order.
	/// </summary>
	private List<AdjacentHolder> m_SortedNeighbours = new List<AdjacentHolder>(6);

	/// <summary>
	/// Time before which no new pickup or take is allowed.
	/// </summary>
	private float pickupTimer;

	private bool m_RebuildNeighbours;

	private WibbleBeam.Collection beamCollection;

	private bool m_Locked;

	public Vector3 HoverPointWorld
	{
		get
		{
			return attractorPoint.transform.position + attractorPoint.transform.up * flotationParameters.baseHeight;
		}
	}

	public Vector3 AttractorPointWorld
	{
		get
		{
			return attractorPoint.transform.position;
		}
	}

	public bool IsEmpty
	{
		get
		{
			return contents.Count == 0;
		}
	}

	public bool IsFull
	{
		get
		{
			return contents.Count >= maxContents;
		}
	}

	public bool Locked
	{
		get
		{
			return m_Locked;
		}
	}

	public IEnumerable<HeldItem> Contents
	{
		get
		{
			return contents;
		}
	}

	/// <summary>
	/// Lists neighbours in ascending angle order.
	/// </summary>
	public IEnumerable<ModuleHoldingBeam> NeighbourHoldBeams
	{
		get
		{
			return m_SortedNeighbours.Select(n => n.holdingBeam);
		}
	}

	public event Action requestCompletedEvent;

	/// <summary>
	/// Acts only when the state changes, and also applies the new state to every held block.
	/// </summary>
	public void SetLocked(bool locked)
	{
		if (m_Locked != locked)
		{
			m_Locked = locked;
			for (int i = 0; i < contents.Count; i++)
			{
				if (contents[i].visible.type == ObjectTypes.Block)
				{
					contents[i].visible.block.SetLocked(m_Locked, true);
				}
			}
		}
	}

	/// <summary>
	/// Falls back to any ModuleVision on the tank; here vision only acts as a gate for picking up.
	/// </summary>
	private void OnAttach()
	{
		vision = GetComponent<ModuleVision>();
		if (!vision)
		{
			vision = block.tank.EnumerateBlockModules<ModuleVision>().FirstOrDefault();
		}
		block.tank.AttachEvent.Subscribe(OnTankStructureChanged);
		block.tank.DetachEvent.Subscribe(OnTankStructureChanged);
		// Forces a neighbour rebuild on the next FixedUpdate.
		OnTankStructureChanged(null);
	}

	private void OnDetach()
	{
		DropAllItems();
		if (beamCollection != null)
		{
			beamCollection.DisableFromIndex(0);
		}
		block.tank.AttachEvent.Unsubscribe(OnTankStructureChanged);
		block.tank.DetachEvent.Unsubscribe(OnTankStructureChanged);
	}

	private void OnTankStructureChanged(TankBlock b)
	{
		m_RebuildNeighbours = true;
	}

	public void DropAllItems()
	{
		foreach (HeldItem content in contents)
		{
			content.visible.holder = null;
		}
		contents.Clear();
	}

	/// <summary>
	/// Items this holder does not hold count as ready.
	/// </summary>
	public bool ReadyToRelease(Visible v)
	{
		HeldItem heldItem = contents.SingleOrDefault(h => h.visible == v);
		return heldItem == null || heldItem.ready;
	}

	/// <summary>
	/// Advances the index only when nothing was removed, because RemoveAt shifts the later entries
	/// down.
	/// </summary>
	private void ClearRemovedItems()
	{
		int i = 0;
		while (i < contents.Count)
		{
			if (!contents[i].visible.isActive || contents[i].visible.holder != this)
			{
				contents.RemoveAt(i);
			}
			else
			{
				i++;
			}
		}
	}

	private void InitFilter()
	{
		if (m_ObjectFliterTypes != null && m_ObjectFliterTypes.Count > 0)
		{
			currentFilter = new ItemFilter(m_ObjectFliterTypes, m_AcceptFilterList);
		}
		else
		{
			currentFilter = null;
		}
	}

	/// <summary>
	/// Each neighbour's angle is the horizontal angle from this hover point to its hover point.
	/// </summary>
	private void RebuildNeighboursList()
	{
		if (!block.tank)
		{
			return;
		}
		m_SortedNeighbours.Clear();
		IEnumerable<ModuleHoldingBeam> linked = block.EnumerateLinkedBlockComponents<ModuleHoldingBeam>();
		IEnumerable<AdjacentHolder> adjacent = linked.Select(h => new AdjacentHolder((h.HoverPointWorld - HoverPointWorld).HorizontalAngle(), h));
		m_SortedNeighbours.AddRange(adjacent.OrderBy(n => n.angle));
	}

	/// <summary>
	/// Items are marked and removed after the loop because the list cannot change inside foreach. A
	/// neighbour that takes an item only repoints its holder.
	/// </summary>
	private void PushContentsToNeighbours()
	{
		bool anyRemoved = false;
		foreach (HeldItem content in contents)
		{
			if (!content.visible.isActive || content.visible.holder != this)
			{
				anyRemoved = true;
			}
			else
			{
				if (!content.ready || m_SortedNeighbours.Count == 0)
				{
					continue;
				}
				int nearest = 0;
				float nearestAngle = 360f;
				for (int i = 0; i < m_SortedNeighbours.Count; i++)
				{
					// Angles are treated as degrees and wrapped into 0 to 360. The source
					// direction itself maps to 359, so it is tried last. Example: received from 90
					// with neighbours at 0, 90 and 180 gives 269, 359 and 89, so the search starts
					// at 180, then tries 0, then 90.
					float angle = m_SortedNeighbours[i].angle - (content.receivedFromAngle - 359f);
					angle -= Mathf.Floor(angle / 360f) * 360f;
					if (angle < nearestAngle)
					{
						nearestAngle = angle;
						nearest = i;
					}
				}
				for (int j = 0; j < m_SortedNeighbours.Count; j++)
				{
					AdjacentHolder adjacentHolder = m_SortedNeighbours[(nearest + j) % m_SortedNeighbours.Count];
					if (adjacentHolder.holdingBeam.TakeItem(content.visible) != null)
					{
						anyRemoved = true;
						break;
					}
				}
			}
		}
		if (anyRemoved)
		{
			ClearRemovedItems();
		}
	}

	/// <summary>
	/// Takes at most one item per call, and the pickup timer spaces calls at least pickupInterval
	/// apart.
	/// </summary>
	private void AcquireVisibleTargets()
	{
		if (!vision || contents.Count >= maxContents || Time.time < pickupTimer)
		{
			return;
		}
		foreach (Visible item in block.tank.Vision.EnumerateVisible(k_VisiblePickupsMask))
		{
			// In this mode, items held by this tank or its team are skipped and items held by
			// other teams can be taken.
			if (block.tank.CanStealXmasPresents)
			{
				if (item.holder && (item.holder.block.tank == block.tank || (item.holder.block.tank && item.holder.block.tank.Team == block.tank.Team)))
				{
					continue;
				}
			}
			else
			{
				// Otherwise a held item is taken only from another tank on the same team, only
				// when taking from other beams is allowed, and never from storage into a holder
				// that is not storage.
				if (item.holder && (item.holder.block.tank == block.tank || !item.holder.block.tank || item.holder.block.tank.Team != block.tank.Team || !m_CanTakeFromOtherBeams || (item.holder.isStorage && !isStorage)))
				{
					continue;
				}
			}
			// Skips blocks attached to a tank or being dragged in the builder.
			if (item.type == ObjectTypes.Block && (item.block.tank || Singleton.Manager<TankBuilder>.inst.DraggingBlock == item.block))
			{
				continue;
			}
			if (item.rbody && item.rbody.mass > maximumMass)
			{
				continue;
			}
			// A request list restricts what is picked up, as it restricts what is taken from
			// other holders.
			if ((currentFilter != null && !currentFilter.Accepts(item)) || (currentRequest != null && !currentRequest.Accepts(item, contents)))
			{
				continue;
			}
			// Range is checked on squared lengths. Height is checked in the block's local space
			// against the attractor's local height plus pickupYMin.
			Vector3 offset = item.rbody.worldCenterOfMass - HoverPointWorld;
			if (!(offset.sqrMagnitude <= pickupRange * pickupRange) || !(block.trans.InverseTransformPoint(item.trans.position).y >= attractorPoint.transform.localPosition.y + pickupYMin) || (item.holder && !item.holder.ReadyToRelease(item)))
			{
				continue;
			}
			contents.Add(new HeldItem(item, offset.HorizontalAngle(), passingTime));
			item.holder = this;
			pickupTimer = Time.time + pickupInterval;
			break;
		}
	}

	/// <summary>
	/// Applies the flotation acceleration and spin torque to one held item, or releases it if it
	/// has drifted outside the drop radius. It returns the point on the column axis at the item's
	/// height.
	/// </summary>
	private Vector3 FloatHeldItem(HeldItem held)
	{
		Vector3 a = Vector3.zero;
		Vector3 offset = held.visible.rbody.worldCenterOfMass - HoverPointWorld;
		float y = offset.y;
		// Crossing with the unit up vector leaves the length of the horizontal part of the offset.
		float horizontalDistance = Vector3.Cross(offset, Vector3.up).magnitude;
		float radii = horizontalDistance / flotationParameters.columnRadius;
		float columnHeight = flotationParameters.heightPerItem * contents.Count;
		// Height is relative to the whole stack. Example: heightPerItem 0.7 with 3 items gives a
		// 2.1 column, so an item 1.05 above the hover point has height 0.5.
		float height = y / columnHeight;
		// Releasing only clears the holder; UpdateHeldObjects then removes the entry.
		if (radii > flotationParameters.dropRadius && (held.ready || (held.visible.block && Singleton.Manager<TankBuilder>.inst.DraggingBlock == held.visible.block)))
		{
			held.visible.holder = null;
			return Vector3.zero;
		}
		Globals.HoldBeamFloatParams holdBeamFloatParams = Globals.inst.holdBeamFloatParams;
		// Being below the hover point widens the spread. Example: radii 4 at y 0 gives spread 2
		// and falloff 4, so pull is quartered and lift is quadrupled.
		float spread = (radii - Mathf.Min(y, 0f)) * 0.5f;
		float falloff = Mathf.Max(spread * spread, 1f);
		float pull = holdBeamFloatParams.inPullVsHeight.Evaluate(height) * flotationParameters.pullStrength / falloff;
		pull *= holdBeamFloatParams.pullProfile.Evaluate(radii);
		// Lift is scaled by gravity so it acts against it as an acceleration.
		float lift = holdBeamFloatParams.liftVsHeight.Evaluate(height) * (0f - Physics.gravity.y) * falloff;
		if (held.ready && y > 0f)
		{
			// A ready item above the hover point loses lift linearly, reaching none at the top of
			// the column.
			lift *= 1f - Mathf.Clamp01(height);
		}
		Vector3 inward = -offset.SetY(0f).normalized;
		// Everything in the velocity except the inward horizontal part is damped as tangential,
		// including vertical motion.
		Vector3 tangential = held.visible.rbody.velocity - inward * Vector3.Dot(held.visible.rbody.velocity, inward);
		a += inward * pull;
		a -= tangential * tangential.magnitude * flotationParameters.tangentialDrag;
		a += Vector3.up * lift;
		float speed = held.visible.rbody.velocity.magnitude;
		float drag = Mathf.Min(speed * speed * flotationParameters.drag, 500f);
		// Quadratic drag is capped at 500 and fades from full strength on the axis to none at two
		// column radii.
		a += -held.visible.rbody.velocity.normalized * drag * Mathf.Clamp01(1f - radii * 0.5f);
		held.visible.rbody.AddForce(a, ForceMode.Acceleration);
		// Spins the item about world up toward readySpinSpeed.
		float torque = spinTorqueRatio.Scale(readySpinSpeed - held.visible.rbody.angularVelocity.y);
		held.visible.rbody.AddTorque(new Vector3(0f, torque, 0f), ForceMode.Acceleration);
		return HoverPointWorld + Vector3.up * y;
	}

	private void UpdateHeldObjects()
	{
		bool anyRemoved = false;
		for (int i = 0; i < contents.Count; i++)
		{
			HeldItem heldItem = contents[i];
			if (!heldItem.visible.isActive || heldItem.visible.holder != this)
			{
				anyRemoved = true;
				continue;
			}
			FloatHeldItem(heldItem);
			// FloatHeldItem clears the holder when it releases the item.
			if (heldItem.visible.holder == null)
			{
				anyRemoved = true;
			}
		}
		if (anyRemoved)
		{
			ClearRemovedItems();
		}
	}

	private void UpdateBeamEffects()
	{
		if (beamCollection != null)
		{
			WibbleBeam.Collection.Iterator iterator = beamCollection.GetIterator();
			// One beam per held item runs from the attractor to the item, bending through the
			// column axis at the item's height.
			for (int i = 0; i < contents.Count; i++)
			{
				Vector3 worldCenterOfMass = contents[i].visible.rbody.worldCenterOfMass;
				Vector3 end = HoverPointWorld.SetY(worldCenterOfMass.y);
				iterator.UpdateNext(AttractorPointWorld, end, worldCenterOfMass);
			}
			iterator.Finalise();
		}
	}

	/// <summary>
	/// Force skips every check, including the timer; loading a save uses it. While a request is
	/// set, only the request list is consulted.
	/// </summary>
	public HeldItem TakeItem(Visible visible, bool force = false)
	{
		if (!force)
		{
			if (Time.time < pickupTimer)
			{
				return null;
			}
			if (currentRequest != null)
			{
				if (!currentRequest.Accepts(visible, contents))
				{
					return null;
				}
			}
			else
			{
				if (visible.holder && visible.holder.isStorage && !isStorage)
				{
					return null;
				}
				if (isReceiver && visible.holder && visible.holder.block.tank == block.tank)
				{
					return null;
				}
				if (visible.holder && visible.holder.isReceiver && visible.holder.block.tank != block.tank)
				{
					return null;
				}
				if (contents.Count >= maxContents)
				{
					return null;
				}
				if (visible.rbody && visible.rbody.mass > maximumMass)
				{
					return null;
				}
				if (currentFilter != null && !currentFilter.Accepts(visible))
				{
					return null;
				}
			}
		}
		// The received angle points back toward the giving holder, or toward the item if nothing
		// held it.
		Vector3 v = (visible.holder ? visible.holder.HoverPointWorld : visible.trans.position) - HoverPointWorld;
		HeldItem result = new HeldItem(visible, v.HorizontalAngle(), passingTime);
		contents.Add(result);
		visible.holder = this;
		if (visible.type == ObjectTypes.Block)
		{
			// Held blocks switch to their alternate collider and follow this holder's lock state.
			visible.colliderSwapper.UseAlternateCollider(true);
			if (m_Locked)
			{
				visible.block.SetLocked(true, true);
			}
		}
		pickupTimer = Time.time + pickupInterval;
		return result;
	}

	public void SetFilterNames(string[] nameList, bool inclusive)
	{
		currentFilter = new ItemFilter(nameList, inclusive);
	}

	public void SetFilterType(ObjectTypes type, bool required)
	{
		currentFilter = new ItemFilter(new List<ObjectTypes> { type }, required);
	}

	/// <summary>
	/// Refuses to replace an active request unless forced, and force with a null list clears it. A
	/// new list is kept only if the current contents already fit it.
	/// </summary>
	public bool SetRequestList(ItemTypeInfo[] requestList, bool any, bool force = false)
	{
		if (currentRequest != null && !force)
		{
			return false;
		}
		if (requestList == null && force)
		{
			currentRequest = null;
			return true;
		}
		RequestList requestList2 = new RequestList(requestList, any);
		if (requestList2.Accepts(null, contents))
		{
			currentRequest = requestList2;
			return true;
		}
		return false;
	}

	private void OnSerialize(bool saving, TankPreset.BlockSpec blockSpec)
	{
		if (saving)
		{
			SerialData serialData = new SerialData
			{
				contentsIDs = contents.Select(h => h.visible.ID).ToArray(),
				locked = m_Locked
			};
			serialData.Store(blockSpec.saveState);
			return;
		}
		SerialData serialData2 = SerialData.Retrieve(blockSpec.saveState);
		if (serialData2 != null)
		{
			// The lock state is restored before the items are taken, so restored blocks are locked
			// as they arrive.
			m_Locked = serialData2.locked;
			int[] contentsIDs = serialData2.contentsIDs;
			foreach (int serializedID in contentsIDs)
			{
				TakeItem(Singleton.Manager<ManSaveGame>.inst.LookupSerializedVisible(serializedID), true);
			}
		}
	}

	private void InitBeamCollection()
	{
		if (beamCollection == null && beamEffectPrefab)
		{
			Transform transform = block.trans.FindChild("_beams");
			if (!transform)
			{
				transform = new GameObject("_beams").transform;
				transform.localPosition = Vector3.zero;
				transform.localRotation = Quaternion.identity;
				transform.parent = block.trans;
			}
			// The beam pool is sized to maxContents, one beam per held item.
			beamCollection = beamEffectPrefab.InitCollection(maxContents, transform);
		}
	}

	private ComponentPool.PoolDelegates OnPool()
	{
		// One-time setup for the pooled component, with the vision range set to 1.5 times the
		// pickup range.
		vision = GetComponent<ModuleVision>();
		if (vision)
		{
			vision.visionRange = pickupRange * 1.5f;
		}
		block.AttachEvent += OnAttach;
		block.DetachEvent += OnDetach;
		block.serializeEvent.Subscribe(OnSerialize);
		d.Assert(attractorPoint, "ModuleHoldingBeam needs an attractor point");
		InitFilter();
		InitBeamCollection();
		return new ComponentPool.PoolDelegates(OnSpawn, OnRecycle);
	}

	private void OnSpawn()
	{
		m_RebuildNeighbours = false;
		contents.Clear();
	}

	private void OnRecycle()
	{
		DropAllItems();
		m_Locked = false;
	}

	private void FixedUpdate()
	{
		// Runs before the tank check so that the flag is still cleared when the block has no tank.
		if (m_RebuildNeighbours)
		{
			RebuildNeighboursList();
			m_RebuildNeighbours = false;
		}
		if (!block.tank)
		{
			return;
		}
		if (updateTestFilter)
		{
			InitFilter();
			updateTestFilter = false;
		}
		// Passing is suspended while a request is being gathered, so the collected items stay put.
		if (currentRequest == null && canPassItems)
		{
			PushContentsToNeighbours();
		}
		AcquireVisibleTargets();
		UpdateHeldObjects();
		// Requests with Any set never complete here. Others complete once the held count equals
		// the requested count and every item is ready.
		if (currentRequest != null && !currentRequest.Any && contents.Count == currentRequest.Count)
		{
			if (contents.All(i => i.ready))
			{
				currentRequest = null;
				if (this.requestCompletedEvent != null)
				{
					this.requestCompletedEvent();
				}
			}
		}
	}

	private void Update()
	{
		UpdateBeamEffects();
	}

	/// <summary>
	/// Pickups only consider blocks and resource chunks.
	/// </summary>
	private static readonly Bitfield<ObjectTypes> k_VisiblePickupsMask = new Bitfield<ObjectTypes>(ObjectTypes.Block, ObjectTypes.Chunk);

	public void OnDrawGizmos()
	{
		if (gameObject.EditorSelected())
		{
			Gizmos.color = Color.blue;
			// Draws the base and top of the column and the drop circle when the object is selected
			// in the editor.
			float columnHeight = flotationParameters.heightPerItem * contents.Count;
			d.GizmosDrawCircle(HoverPointWorld, Vector3.up, flotationParameters.columnRadius, 20);
			d.GizmosDrawCircle(HoverPointWorld + Vector3.up * columnHeight, Vector3.up, flotationParameters.columnRadius, 20);
			Gizmos.color = Color.cyan;
			d.GizmosDrawCircle(HoverPointWorld, Vector3.up, flotationParameters.dropRadius, 20);
		}
	}
}
