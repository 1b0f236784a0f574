/*
 * Inspector attribute that stores the label text and base type passed to its constructor, exactly
 * as given.
 */
using UnityEngine;

public class ChooseTypeAttribute : PropertyAttribute 
{
	public string LabelText;
	public System.Type BaseType;
	
	public ChooseTypeAttribute( string labelText, System.Type baseType )
	{
		LabelText = labelText;
		BaseType = baseType;
	}
}
