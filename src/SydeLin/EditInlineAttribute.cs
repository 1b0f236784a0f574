/*
 * Marker inspector attribute that carries no data; its presence alone is the signal.
 */
using UnityEngine;

namespace SydeLin
{
	public class EditInlineAttribute : PropertyAttribute {
	}
}
