/*
 * Lazily creates one GameObject carrying a GoogleMobileAdsDemoScript component, caches it in the
 * static field, and returns that cached component on later calls.
 */
using UnityEngine;

public class ad_script : MonoBehaviour {
	public static GoogleMobileAdsDemoScript instance = null;

	// Use this for initialization
	void Start () {
	
	}

	//获取实例
	public static GoogleMobileAdsDemoScript GetInstance(){
		if (instance == null) {
			GameObject play = new GameObject();
			play.name = "ad_script";
			instance = play.AddComponent(typeof(GoogleMobileAdsDemoScript)) as GoogleMobileAdsDemoScript;
		}
		return instance;
	}
}
