/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace SydeLin{
	public class EditorUtilityEx
	{
		public EditorUtilityEx ()
		{
		}
	}
}
