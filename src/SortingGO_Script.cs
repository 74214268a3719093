/*
 * Sorts GameObjects in place by the integer parsed from each name and returns the same array. For
 * each position i, every later j is compared and swapped in when smaller, so "3","1","2" becomes
 * "1","3","2" after i=0 and "1","2","3" after i=1.
 */
using UnityEngine;
using UnityScript.Lang;


public class SortingGO_Script : MonoBehaviour
{
	
	//!!!!!!!!!!!!!!!!!!!!!!!!!!USING BUBBLE SORT ALGORITHM!!!!!!!!!!!!!!!!!
	
	public static GameObject[] SortArray(GameObject[] arrToSort)
	{
		for(int i =0; i<arrToSort.Length; i++)
		{
			
			for (int j = i+1 ; j < arrToSort.Length; j++)
			{
				
				if(UnityBuiltins.parseInt(arrToSort[i].name)
				   >  UnityBuiltins.parseInt(arrToSort[j].name))
				{
					
					GameObject tempCheckPoint= arrToSort[i];
					arrToSort[i]       = arrToSort[j];
					arrToSort[j]       = tempCheckPoint;
				}
				
			}
			
		}
		
		return arrToSort;
	}
}
