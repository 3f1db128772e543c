/*
 * Quality levels valued Low 0 to High 2, so they compare numerically.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
	public enum WaterQuality
	{
		High = 2,
		Medium = 1,
		Low = 0,
	}
}
