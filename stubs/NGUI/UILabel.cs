// Stand-in for the NGUI widget kit's label: it keeps the text and alpha that the scripts set; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public float alpha = 1f;
}
