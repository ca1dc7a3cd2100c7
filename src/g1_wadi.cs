/*
 * Runs a path-lighting puzzle on four lines of six numbered segments, some guarded by rocks.
 * Buttons 1 to 4 send a cursor forward from segment 1, and buttons 5 to 8 send it backward from
 * segment 6. workOP takes one step, lights the segment just left, and reschedules itself through
 * timerManager until the line ends or a rock blocks. Each press spends one of ten moves, and at
 * the fourth press the board is judged.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class g1_wadi : baseGuizi {
	Transform btn1;
	Transform btn2;
	Transform btn3;
	Transform btn4;

	Transform btn5;
	Transform btn6;
	Transform btn7;
	Transform btn8;

	//关闭状态
	Transform showCT1;

	Transform showCT2;

	//开启状态root
	Transform lineroot1;

	Transform lineroot2;

	Transform lineroot3;

	Transform lineroot4;

	Transform rootRock1;
	Transform rootRock2;
	Transform rootRock3;
	Transform rootRock4;

	/// <summary>
	/// Only one run can happen at a time; workBtn keeps the hidden button so it can be shown again
	/// when the run ends.
	/// </summary>
	bool isWork;
	Transform workBtn;
	int workPOS;
	/// <summary>
	/// CanWorktime stays at 10 while cur_Worktime drops by one per press; check acts only at 6,
	/// which is after the fourth press.
	/// </summary>
	int CanWorktime;
	int cur_Worktime;

	Text showText;

	/// <summary>
	/// Set in Start so that OnEnable, which Unity calls before Start on first activation, skips
	/// init until the child lookups exist; later re-enables reset the puzzle.
	/// </summary>
	bool isInit;

	// Use this for initialization
	void Start () {
		btn1 = this.transform.Find ("btn/btn1");
		btn2 = this.transform.Find ("btn/btn2");
		btn3 = this.transform.Find ("btn/btn3");
		btn4 = this.transform.Find ("btn/btn4");

		btn5 = this.transform.Find ("btn/btn5");
		btn6 = this.transform.Find ("btn/btn6");
		btn7 = this.transform.Find ("btn/btn7");
		btn8 = this.transform.Find ("btn/btn8");

		showCT1 = this.transform.Find ("ct_1");
		showCT2 = this.transform.Find ("ct_2");

		lineroot1 = this.transform.Find ("line1");
		rootRock1 = this.transform.Find ("rock1");
		lineroot2 = this.transform.Find ("line2");
		rootRock2 = this.transform.Find ("rock2");
		lineroot3 = this.transform.Find ("line3");
		rootRock3 = this.transform.Find ("rock3");
		lineroot4 = this.transform.Find ("line4");
		rootRock4 = this.transform.Find ("rock4");

		showText = this.transform.Find ("Text").GetComponent<Text> ();

		NewEventInterface.AddOnEvent(btn1, new NewEventInterface.callBC(click), "onClick");
		NewEventInterface.AddOnEvent(btn2, new NewEventInterface.callBC(click), "onClick");
		NewEventInterface.AddOnEvent(btn3, new NewEventInterface.callBC(click), "onClick");
		NewEventInterface.AddOnEvent(btn4, new NewEventInterface.callBC(click), "onClick");

		NewEventInterface.AddOnEvent(btn5, new NewEventInterface.callBC(click), "onClick");
		NewEventInterface.AddOnEvent(btn6, new NewEventInterface.callBC(click), "onClick");
		NewEventInterface.AddOnEvent(btn7, new NewEventInterface.callBC(click), "onClick");
		NewEventInterface.AddOnEvent(btn8, new NewEventInterface.callBC(click), "onClick");

		isInit = true;

		init ();

	}

	void OnEnable(){
		if (!isInit) {
			return;
		}
		init ();
	}

	void init(){
		CanWorktime = 10;
		cur_Worktime = 10;
		updataShowTime ();

		for(int i = 0; i < lineroot1.childCount;i++){
			lineroot1.GetChild (i).gameObject.SetActive(false);
		}
		for(int i = 0; i < lineroot2.childCount;i++){
			lineroot2.GetChild (i).gameObject.SetActive(false);
		}
		for(int i = 0; i < lineroot3.childCount;i++){
			lineroot3.GetChild (i).gameObject.SetActive(false);
		}
		for(int i = 0; i < lineroot4.childCount;i++){
			lineroot4.GetChild (i).gameObject.SetActive(false);
		}
		for(int i = 0; i < rootRock1.childCount;i++){
			rootRock1.GetChild (i).gameObject.SetActive(true);
		}
		for(int i = 0; i < rootRock2.childCount;i++){
			rootRock2.GetChild (i).gameObject.SetActive(true);
		}
		for(int i = 0; i < rootRock3.childCount;i++){
			rootRock3.GetChild (i).gameObject.SetActive(true);
		}
		for(int i = 0; i < rootRock4.childCount;i++){
			rootRock4.GetChild (i).gameObject.SetActive(true);
		}
	}

	void updataShowTime(){
		// Shows the starting total first, for example "10/7" after three presses.
		showText.text = CanWorktime + "/" + cur_Worktime;
	}

	void click(Transform tr){
		if(isWork){
			return;
		}
		workBtn = tr;
		isWork = true;
		tr.gameObject.SetActive (false);
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		cur_Worktime -= 1;
		updataShowTime ();
		if(tr == btn1){
			workOP (lineroot1,1,1);
		}else if(tr == btn2){
			workOP (lineroot2,1,1);
		}else if(tr == btn3){
			workOP (lineroot3,1,1);
		}else if(tr == btn4){
			workOP (lineroot4,1,1);
		}else if(tr == btn5){
			workOP (lineroot1,6,2);
		}else if(tr == btn6){
			workOP (lineroot2,6,2);
		}else if(tr == btn7){
			workOP (lineroot3,6,2);
		}else if(tr == btn8){
			workOP (lineroot4,6,2);
		}
	}

	/// <summary>
	/// startrt is the segment to enter and fw the direction, 1 forward and 2 backward; segments and
	/// rocks are found by numeric child name.
	/// </summary>
	void workOP(Transform root,int startrt,int fw){
		if(fw == 1){
			showCT1.gameObject.SetActive (false);
			// The segment just left, startrt - 1, is lit, and its rock is hidden unless the rock's
			// first child is named "1".
			if (startrt > 1) {
				Transform childRock1 = getRockRoot (root).Find (startrt - 1 + "");
				if (childRock1 != null) {
					if (childRock1.GetChild (0).name != "1") {
						childRock1.gameObject.SetActive (false);
					}
				}
				root.Find (startrt - 1 + "").gameObject.SetActive (true);
			}
			// Past segment 6 the run ends: the button returns, isWork clears and check judges the
			// board.
			if(startrt > 6){
				workBtn.gameObject.SetActive (true);
				isWork = false;
				check ();
				return;
			}
			Transform childRock = getRockRoot (root).Find (startrt + "");
			if(childRock != null){
				// An active rock whose first child is named "1" blocks forward runs, and the run
				// stops before entering it; with only such a rock at 3, a run from 1 lights just
				// segments 1 and 2.
				if(childRock.GetChild(0).name == "1" && childRock.gameObject.activeSelf){
					workBtn.gameObject.SetActive (true);
					isWork = false;
					check ();
					return;
				}
			}
			
			// Otherwise the cursor sits on segment startrt, and the next step is queued with the
			// advanced index in workPOS for nestWork_1.
			showCT1.localPosition = root.Find (startrt+"").localPosition;
			showCT1.gameObject.SetActive (true);
			startrt += 1;
			workPOS = startrt;
			timerManager.GetInstance ().addTimer (1, nestWork_1, root);

		}else if(fw == 2){
			// Backward mirror of the branch above: it lights startrt + 1, stops below segment 1 or
			// at an active rock whose first child is "2", and steps down.
			showCT2.gameObject.SetActive (false);
			if (startrt < 6) {
				Transform childRock1 = getRockRoot (root).Find (startrt + 1 + "");
				if (childRock1 != null) {
					if (childRock1.GetChild (0).name != "2") {
						childRock1.gameObject.SetActive (false);
					}
				}
				root.Find (startrt + 1 + "").gameObject.SetActive (true);
			}
			if(startrt < 1){
				workBtn.gameObject.SetActive (true);
				isWork = false;
				check ();
				return;
			}
			Transform childRock = getRockRoot (root).Find(startrt+"");
			if(childRock != null){
				if(childRock.GetChild(0).name == "2" && childRock.gameObject.activeSelf){
					workBtn.gameObject.SetActive (true);
					isWork = false;
					check ();
					return;
				}
			}
			showCT2.localPosition = root.Find (startrt+"").localPosition;
			showCT2.gameObject.SetActive (true);
			startrt -= 1;
			workPOS = startrt;
			timerManager.GetInstance ().addTimer (1, nestWork_2, root);
		}
	}

	/// <summary>
	/// Only when GetCanOp() returns true: if every segment is lit the puzzle opens; otherwise tip
	/// 17 is shown and init resets counters, segments and rocks.
	/// </summary>
	void check(){
		if(cur_Worktime == 6){
			if (GetCanOp ()) {
				if (isOver ()) {
					onOpen ();
				} else {
					GameManager.GetInstance ().showTip (17);
					init ();
				}
			}
		}
	}

	/// <summary>
	/// True only when every child of all four line roots is active; a line root with no children
	/// adds no condition.
	/// </summary>
	bool isOver(){
		for(int i = 0; i < lineroot1.childCount; i++){
			if(lineroot1.GetChild(i).gameObject.activeSelf == false){
				return false;
			}
		}
		for(int i = 0; i < lineroot2.childCount; i++){
			if(lineroot2.GetChild(i).gameObject.activeSelf == false){
				return false;
			}
		}
		for(int i = 0; i < lineroot3.childCount; i++){
			if(lineroot3.GetChild(i).gameObject.activeSelf == false){
				return false;
			}
		}
		for(int i = 0; i < lineroot4.childCount; i++){
			if(lineroot4.GetChild(i).gameObject.activeSelf == false){
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Pairs each line root with its rock root; any other Transform gives null.
	/// </summary>
	Transform getRockRoot(Transform tr){
		if(tr == lineroot1){
			return rootRock1;
		}else if(tr == lineroot2){
			return rootRock2;
		}else if(tr == lineroot3){
			return rootRock3;
		}else if(tr == lineroot4){
			return rootRock4;
		}
		return null;
	}

	void nestWork_1(int id, object obj){
		Transform rootob = (Transform)obj;
		workOP (rootob, workPOS, 1);
	}

	void nestWork_2(int id, object obj){
		Transform rootob = (Transform)obj;
		workOP (rootob, workPOS, 2);
	}
}
