using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Provides control over a set of LEDs used to represent a quantity of stuff.
/// </summary>
public class EnergyGauge : MonoBehaviour
{
	/// <summary>
	/// The material colour property name.
	/// </summary>
	public string m_LEDMaterialColorName = "_MainColor";

	/// <summary>
	/// The material blink speed property name.
	/// </summary>
	public string m_LEDMaterialFloatName = "_Blink";

	/// <summary>
	/// The colours to display for each LED. First entry should be off.
	/// </summary>
	public Color[] m_LEDColours = new Color[] { Color.black, Color.red, Color.yellow, Color.green };

	/// <summary>
	/// Relative weighting of off state duration.
	/// </summary>
	public int m_GradationWeightZero = 1;

	/// <summary>
	/// Relative weighting of blink state duration.
	/// </summary>
	public int m_GradationWeightBlink = 3;

	/// <summary>
	/// Relative weighting of solid state duration.
	/// </summary>
	public int m_GradationWeightSolid = 3;

	/// <summary>
	/// Blink speed in blinks per second.
	/// </summary>
	public float m_BlinkSpeed = 10f;

	/// <summary>
	/// Value in [0.0f, 1.0f].  Lower values give dampen input more significantly, and update less frequently
	/// </summary>
	public float m_ReadoutAdjustDamper = 0.2f;	

	/// <summary>
	/// The LED materials to update.
	/// </summary>
	[HideInInspector, SerializeField]
	Material[] m_MaterialsToUpdate = null;

	/// <summary>
	/// Starts empty. Each call moves it by the damper share of the gap, so the display climbs over
	/// several calls.
	/// </summary>
	float m_DisplayFullness = 0f;


	/// <summary>
	/// Updates the LED display to represent the value given.
	/// </summary>
	/// <param name="fullness">The quantity of whatever we're quantifying - expected range [0.0f, 1.0f]</param>
	public void UpdateDisplay(float fullness)
	{
		// Damped update
		m_DisplayFullness = (fullness * m_ReadoutAdjustDamper) + (m_DisplayFullness * (1.0f - m_ReadoutAdjustDamper));

		// Compute total gradation
		int gradationPerLED = m_GradationWeightSolid + m_GradationWeightBlink;
		// The zero weight adds a bottom band where every LED is off. The clamp below keeps full
		// input on the last step.
		int gradationAtMax = m_MaterialsToUpdate.Length * gradationPerLED + m_GradationWeightZero;

		// Compute current gradation, and from there which LED we should indicate on, and whether it should be blinking
		int currentGradation = Mathf.Min(Mathf.FloorToInt(m_DisplayFullness * gradationAtMax), gradationAtMax - 1);
		// With weights 1/3/3 and 4 LEDs, the max is 25 steps. A fullness of 0.5 gives step 12, so
		// LED 2 is lit.
		int indicatingLED = currentGradation < m_GradationWeightZero ? (0) : (1 + (currentGradation - m_GradationWeightZero) / gradationPerLED);
		// Step 12 gives (12-1)%6 = 5, which is not below 3, so the light is solid. Below the zero
		// weight the remainder is negative, but no LED has index -1, so nothing blinks.
		bool blinking = (currentGradation - m_GradationWeightZero) % gradationPerLED < m_GradationWeightBlink;

		// Colour corresponding to intensity
		float colourIntensity = (float)(m_LEDColours.Length - 1) * (float)indicatingLED / m_MaterialsToUpdate.Length;
		// With 4 colours and 4 LEDs, LED 2 gives 1.5, which rounds up to yellow. LED 0 always
		// gives the off colour.
		Color colour = m_LEDColours[Mathf.Min(Mathf.CeilToInt(colourIntensity), m_LEDColours.Length - 1)];

		// Update LED materials
		for (int i = 0; i < m_MaterialsToUpdate.Length; ++i)
		{
			m_MaterialsToUpdate[i].SetColor(m_LEDMaterialColorName, i < indicatingLED ? colour : m_LEDColours[0]);
			m_MaterialsToUpdate[i].SetFloat(m_LEDMaterialFloatName, i == indicatingLED - 1 && blinking ? m_BlinkSpeed : 0f);
		}
	}

	void InitMaterials()
	{
		List<Material> materials = new List<Material>();

		// Name order sets the array index, which decides which light counts as the first, second
		// and so on.
		foreach (Renderer r in GetComponentsInChildren<Renderer>(true)
		.Where(r => r.name.Contains("LED"))
		.OrderBy(r => r.name))
		{
			// Each LED gets its own material copy, so setting one LED's colour leaves the others
			// sharing the asset unchanged.
			r.material = new Material(r.sharedMaterial);
			materials.Add(r.material);
		}

		m_MaterialsToUpdate = materials.ToArray();
	}

	ComponentPool.PoolDelegates OnPool()
	{
		InitMaterials();

		// Use default behavior
		return new ComponentPool.PoolDelegates(null, null);
	}
}
