// Stand-in for NGUI's UILabel: a script that holds the label's text; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
