/*
 * Collects the free-kick marks from this object's children and cycles through them, handing out
 * the next mark for each kick.
 */
using UnityEngine;
using System.Collections.Generic;

//classe resposavel por gerenciar os marcadores de falta.

public class FreeKickPositionManager : MonoBehaviour {
	public List<Transform> marksList = new List<Transform>();
	private Transform currentMark;
	private int currentIndex;

	public Transform CurrentMark
	{
		get{ return currentMark;}
		private set{ currentMark = value;}
	}


	// Use this for initialization
	void Start () {
		
				
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Inicializa as posicoes dedependendo dos filhos do FreeKickPositionManager
	public void init()
	{
		// Keeps child order and takes only children tagged FreeKickMark. If there are none,
		// marksList[0] below throws. Calling init again without reset appends duplicates.
		for (int i = 0; i < this.transform.childCount; i++)
		{
			Transform child = this.transform.GetChild(i);
			if(child.tag == "FreeKickMark")
			{
                marksList.Add(child);
			}
		}

        this.currentIndex = 0;
        CurrentMark = marksList[currentIndex];
        
	}

	//Seta a posicao atual para a proxima posicao
	//retorna a posicao atual
	public Transform nextMark()
	{
		// Wraps to the first mark. With 3 marks, index 2 becomes -1, and the pre-increment then
		// yields 0.
		if(currentIndex == (marksList.Count - 1))
		{
			currentIndex = -1;
		}
        this.CurrentMark = marksList[++currentIndex];
        
        return CurrentMark;
	}

    //Reseta a lista de posicoes
    public void reset()
    {
        marksList.Clear();
    }
}
