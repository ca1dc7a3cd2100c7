/*
 * Reveals child images named 1 to N one after another. Start sets the step to animShowTime divided
 * by the child count, e.g. 3 s and 6 children give 0.5 s. show fades child n in over showSpeed,
 * schedules n + 1 through timerManager, and stops after the last child.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(RectTransform))]

public class showshiAni : MonoBehaviour
{	//从上往下，一个字接一个字，显示出来
	public float animShowTime;//一朵花经过的时间

	public float showSpeed;

	private float MoveSpeed;

	private int textCount;
    
	private int timerID;

	void Start()  
	{
		textCount = transform.childCount;
		MoveSpeed = animShowTime / textCount;

		show(1);
	}
		void show(int curShow)  
		{  
			// A missing child or Image throws here; the empty catch swallows it and the chain
			// stops.
			try {
				transform.Find (string.Empty + curShow).GetComponent<Image> ().DOFade (1, showSpeed);

				if (curShow == textCount)
					return;
				timerID = timerManager.GetInstance ().addTimer (MoveSpeed, showNext, curShow + 1);
			} catch {


			}
		}  

		void showNext(int id,object obj)
		{
			int index = (int)obj;
			show (index);
		}


	void Update()
    {
        
    }
}
