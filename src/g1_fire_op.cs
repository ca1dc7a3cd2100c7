using UnityEngine;

/// <summary>
/// Empty component; nothing runs from it.
/// </summary>
public class g1_fire_op : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
