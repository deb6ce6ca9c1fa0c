// Stand-in for the EZ GUI PackedSprite: a sprite of known width that remembers the animation last played.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
	public float width;
	public string anim;

	public void PlayAnim(string name)
	{
		anim = name;
	}

	public void PlayAnim(int index)
	{
		anim = index.ToString();
	}
}
