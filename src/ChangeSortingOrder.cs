/*
 * Applies sortingOrder to this object's renderer once at Start.
 */
using UnityEngine;

public class ChangeSortingOrder : MonoBehaviour 
{
	public int sortingOrder;
	
	void Start()
	{
        renderer.sortingOrder = sortingOrder;
		
	}
}
