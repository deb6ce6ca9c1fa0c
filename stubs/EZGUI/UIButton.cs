// Stand-in for the EZ GUI UIButton: keeps whether the button is hidden.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool hidden;

	public void Hide(bool tf)
	{
		hidden = tf;
	}
}
