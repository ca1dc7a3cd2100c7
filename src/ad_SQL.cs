/*
 * GetInstance creates, on first call, a GameObject named SQL carrying a SQLiteTT, whose Awake
 * opens the database during AddComponent. It caches that component and returns it on later calls.
 */
using UnityEngine;

public class ad_SQL : MonoBehaviour {



    public static SQLiter.SQLiteTT instance = null;
	// Use this for initialization
	void Start () {
	
	}

    public static SQLiter.SQLiteTT GetInstance()
    {

        if (instance == null)
        {
            GameObject go = new GameObject();
            go.name = "SQL";

            instance = go.AddComponent(typeof(SQLiter.SQLiteTT)) as SQLiter.SQLiteTT;


        }
        return instance;

    }
}
