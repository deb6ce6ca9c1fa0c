// Stand-in for the EZ GUI UIScrollList: a list of item objects and the index it was last scrolled to.
using System.Collections.Generic;
using UnityEngine;

public interface IUIListObject
{
	GameObject gameObject { get; }
}

public class UIScrollList : MonoBehaviour
{
	class ListItem : IUIListObject
	{
		public GameObject gameObject { get; set; }
	}

	public List<GameObject> items = new List<GameObject>();
	public int scrolledTo;

	public int Count
	{
		get { return items.Count; }
	}

	public IUIListObject GetItem(int index)
	{
		return new ListItem { gameObject = items[index] };
	}

	public void ScrollToItem(int index, float scrollTime)
	{
		scrolledTo = index;
	}
}
