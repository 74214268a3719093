/*
 * An empty MonoBehaviour whose virtual Start and Update do nothing, leaving both for subclasses to
 * override.
 */
using UnityEngine;

[System.Serializable]
public class AICarScript : MonoBehaviour {

	public virtual void Start() {
		
	}
	
	public virtual void Update () {
		
	}
	
}
