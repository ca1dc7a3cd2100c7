/*
 * Drives a parallax effect on a scroll view. OnValueChange, hooked to an event trigger, reads the
 * scrolled Content's local x and moves six layer transforms horizontally, keeping their y and z.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(RectTransform))]
public class MoveMap : MonoBehaviour {

	public RectTransform Content;//包含content物体的tf

	public float layer1_width;
	public float layer2_width;
	public float layer3_width;
	public float layer4_width;
	public float layer5_width;
	public float layer6_width;
	public Transform store1;
	public Transform store2;
	public Transform store3;
	public Transform store4;
	public Transform store5;
	public Transform store6;

	private float NowPos;


	void Start () 
	{
		
	}

	public void OnValueChange() //这个指的是    添加的event触发器
	{
		NowPos = Content.localPosition.x;

		// Each layer sits at (its width + content x) divided by 1, 2, 3, 6, 8 or 20, so later
		// layers move less. For example, content x -600 and layer2_width 200 put store2 at -200.
		store1.localPosition = new Vector3 (layer1_width + NowPos ,store1.localPosition.y,store1.localPosition.z);
		store2.localPosition = new Vector3 ((layer2_width + NowPos ) / 2,store2.localPosition.y,store2.localPosition.z);
		store3.localPosition = new Vector3 ((layer3_width + NowPos ) / 3,store3.localPosition.y,store3.localPosition.z);
		store4.localPosition = new Vector3 ((layer4_width + NowPos ) / 6,store4.localPosition.y,store4.localPosition.z);
		store5.localPosition = new Vector3 ((layer5_width + NowPos ) / 8,store5.localPosition.y,store5.localPosition.z);
		store6.localPosition = new Vector3 ((layer6_width + NowPos ) / 20,store6.localPosition.y,store6.localPosition.z);
	}

	void Update () {
		
	}
	

}
