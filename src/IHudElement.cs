/*
 * Describes a HUD element with a type, a priority and prefab create and recycle calls.
 */
using static ManHUD;
using UnityEngine;

public interface IHudElement
{
	HUDElementType GetHudType();

	int GetPriority();

	RectTransform InstantiatePrefab();

	void RecyclePrefab();
}
