// Stand-in for NGUI's UILabel plug-in: a label holding its text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
