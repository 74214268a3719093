/*
 * On start, activates the garage car whose one-based index is stored under the SelectedPlayerCar
 * preference.
 */
using UnityEngine;

public class loadSelectedCar : MonoBehaviour {
	
	public GameObject[] grageCarsArray;

	public int carsButtonCounter;
	
	void Start () {
		carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
		
		grageCarsArray[carsButtonCounter-1].SetActive(true);
	}
	
	void Update () {
	
	}
}
