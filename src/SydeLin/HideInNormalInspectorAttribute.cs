/*
 * Marker inspector attribute, usable on classes and fields, that carries no data.
 */
using UnityEngine;

namespace SydeLin
{
	[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Field)]
	public class HideInNormalInspectorAttribute : PropertyAttribute {
	}
}
