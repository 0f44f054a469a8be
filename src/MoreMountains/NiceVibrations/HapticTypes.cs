/*
 * Seven haptic feedback kinds: a selection, three notification outcomes, three impacts.
 */
using UnityEngine;
using MoreMountains.NiceVibrations;

namespace MoreMountains.NiceVibrations
{ 
	public enum HapticTypes 
	{ 
		Selection, 
		Success,
		Warning,
		Failure,
		LightImpact,
		MediumImpact,
		HeavyImpact
	}
}
