// Stand-in for the EZ GUI UIProgressBar: keeps the bar's fill, 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float Value { get; set; }
}
