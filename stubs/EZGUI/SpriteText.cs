// Stand-in for the EZ GUI SpriteText: keeps the label's text.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text { get; set; }
}
