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
				
				if(UnityBuiltins.parseInt(((GameObject)arrToSort[i].gameObject).name.ToString())
				   >  UnityBuiltins.parseInt(((GameObject)arrToSort[j].gameObject).name.ToString()))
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
