using UnityEngine;

[System.Serializable]
public class CarCheckPoints : MonoBehaviour {

	[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
	public static Transform playerTransform;
	
	[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
	public static bool isChecked;
	
	  // Use this for initialization
    public virtual void Start () {
	

	}

    /// <summary>
    /// The checkpoint number is this trigger's object name parsed as an integer, so names must be
    /// numbers rising along the track; the entering car's tag picks which counter gets it.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other) {
        if (other.CompareTag("playerCar"))
            Carcontroller_script.player_checkPoint = UnityScript.Lang.UnityBuiltins.parseInt(transform.name);
        if (other.CompareTag("enemyCar1"))
            Carcontroller_script.enemy1_checkPoint = UnityScript.Lang.UnityBuiltins.parseInt(transform.name);
        if (other.CompareTag("enemyCar2"))
            Carcontroller_script.enemy2_checkPoint = UnityScript.Lang.UnityBuiltins.parseInt(transform.name);
    }
}
