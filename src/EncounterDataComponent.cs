/*
 * Each frame, measures the flat distance from the player tank's bounds centre to this object's
 * placement, ignoring Y. Inside ManEncounter's trigger distance, it reports this encounter's tier,
 * ID and that distance.
 */
using UnityEngine;

public class EncounterDataComponent : MonoBehaviour 
{
	public int   m_EncounterID;
	public int   m_EncounterTier;
	public int   m_GraphID;

	private PlacementTransform m_Placement;

	public void Set(int encouterID, int encouterTier, int graphID)
	{
		m_EncounterID   = encouterID;
		m_EncounterTier = encouterTier;
		m_GraphID       = graphID;

	}

	void Awake()
	{
		m_Placement = GetComponent<PlacementTransform>();
	}


	void Update()
	{
		if(Singleton.playerTank && m_Placement)
		{
			Vector3 delta = m_Placement.m_PositionWithFacing.position - Singleton.playerTank.boundsCentreWorld;
			delta = delta.SetY(0f);

			float distSqr = delta.sqrMagnitude;
			// Squared values are compared, and the root is taken only on a trigger: with a trigger
			// of 10 and a distance of 6, 36 < 100 passes.
			if(distSqr < Singleton.Manager<ManEncounter>.inst.m_EncounterTriggerDist * Singleton.Manager<ManEncounter>.inst.m_EncounterTriggerDist)
			{
				Singleton.Manager<ManEncounter>.inst.SetCurrentRunningEncounter(m_EncounterTier, m_EncounterID, Mathf.Sqrt(distSqr));
			}
		}
	}

}
