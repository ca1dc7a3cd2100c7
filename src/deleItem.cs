/*
 * Fades the attached Text from opaque to clear over 4 seconds, then destroys its object when the
 * tween is killed.
 */
using UnityEngine;
using DG.Tweening;

public class deleItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UnityEngine.UI.Text text = transform.GetComponent<UnityEngine.UI.Text>();

		text.DOFade(1,0);

		text.DOFade(0,4).OnKill(() => heidText(
			));
	}

	void heidText()
	{
		DestroyImmediate (gameObject);
	}

}
