using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class maskshow : MonoBehaviour {
	/// <summary>
	/// Set in Start, so any code that uses instance earlier gets null.
	/// </summary>
	public static maskshow instance;

	public GameObject ob1;
	public GameObject ob2;
	// Use this for initialization
	void Start () {
		instance = this;
	}

	/// <summary>
	/// Shows or hides both objects together.
	/// </summary>
	public void show(){
		ob1.gameObject.SetActive (true);
		ob2.gameObject.SetActive (true);
	}
	public void heid(){
		ob1.gameObject.SetActive (false);
		ob2.gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
