// Stand-in for NGUI's label: a component that holds its text.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
