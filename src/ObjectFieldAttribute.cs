/*
 * Inspector attribute that records a field type; its only constructor replaces the
 * UnityEngine.Object default with the given type.
 */
using UnityEngine;
using System;

public class ObjectFieldAttribute : PropertyAttribute 
{
	public readonly Type FieldType = typeof(UnityEngine.Object);
	public ObjectFieldAttribute( Type fieldType)
	{
		FieldType = fieldType;
	}
}
