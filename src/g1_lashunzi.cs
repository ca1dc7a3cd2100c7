/*
 * Runs a four-digit combination lock. Each of four buttons bounces its own digit through 0 to 5,
 * and that digit indexes two six-entry position tables, one for a sliding item and one for its
 * marker, which are tweened to the chosen entry. Start fills the tables and finds the child
 * transforms before calling init, which reads entry 0 of every table. After each change the digits
 * are compared with ans1 to ans4; on a match, if GetCanOp() allows, onOpen runs and isOpen freezes
 * further clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class g1_lashunzi : baseGuizi {
	private Transform btn_return;

	private Transform showItemGet;
	private Transform item1;

	private Transform openRoot;

	//itrm 拉伸
	private Transform item_btn1;
	private Transform item_btn2;
	private Transform item_btn3;
	private Transform item_btn4;
	private Transform item_btn5;

	//向下BTN
	private Transform btn_item1;
	private Transform btn_item2;
	private Transform btn_item3;
	private Transform btn_item4;
	private Transform btn_item5;

	private Transform btn1;
	private Transform btn2;
	private Transform btn3;
	private Transform btn4;




	//密码位数
	public int btnCount;

	//等级单位
	public int levelCount;

	//第一位密码
	public int lock1;

	//第2位密码
	public int lock2;

	//第3位密码
	public int lock3;

	//第4位密码
	public int lock4;

	//第5位密码
	public int lock5;

	//第1位密码goal坐标
	public float targetPos1;

	//第2位密码goal坐标
	public float targetPos2;

	//第3位密码goal坐标
	public float targetPos3;

	//第4位密码goal坐标
	public float targetPos4;

	//第5位密码goal坐标
	public float targetPos5;

	//第1位密码答案
	public int ans1;

	//第2位密码答案
	public int ans2;

	//第3位密码答案
	public int ans3;

	//第4位密码答案
	public int ans4;

	//第5位密码答案
	public int ans5;

	/// <summary>
	/// Once true, Click returns at once, so the solved combination cannot be changed.
	/// </summary>
	bool isOpen;

	/// <summary>
	/// Per-digit direction: false counts up on the next click, true counts down.
	/// </summary>
	bool up1 = false;
	bool up2 = false;
	bool up3 = false;
	bool up4 = false;
	bool up5 = false;

	/// <summary>
	/// Item positions for the four wheels, one entry per digit value 0 to 5.
	/// </summary>
	Vector3[] itemPOs1;

	Vector3[] itemPOs2;
	Vector3[] itemPOs3;
	Vector3[] itemPOs4;

	/// <summary>
	/// Marker positions, indexed by the same digit as the item tables.
	/// </summary>
	Vector3[] btnPOs1;

	Vector3[] btnPOs2;
	Vector3[] btnPOs3;
	Vector3[] btnPOs4;


	// Use this for initialization
	void Start () {
		//-24 140.5  10.4 133.5,  40.3 128.4,  74 120.9     108.8 116.3     149.1 112.7 
		itemPOs1 = new Vector3[6] {new Vector3(-24,140.5f,0),
									new Vector3(10.4f,133.5f,0),
									new Vector3(40.3f,128.4f,0),
									new Vector3(74,120.9f,0),
									new Vector3(108.8f,116.3f),
									new Vector3(149.1f,112.7f,0)

		};
		//-35.64223 95.14899,           -9.8 89.9,     24.9 81.2,     59.1 76.1,     100.3 69.6,    136.3 60.9
		itemPOs2 = new Vector3[6] {new Vector3(-35.64223f,95.14899f,0),
									new Vector3(-9.8f,89.9f,0),
									new Vector3(24.9f,81.2f,0),
									new Vector3(59.1f,76.1f,0),
									new Vector3(100.3f,69.6f,0),
									new Vector3(136.3f,60.9f,0)

		};
		//70.61272 -35.96966,   77.7 -8.8, 85 19.6, 91.3 57.7, 96.7 89.9, 104.9 132.5,
		itemPOs3 = new Vector3[6] {new Vector3(70.61272f,-35.96966f,0),
									new Vector3(77.7f,-8.8f,0),
									new Vector3(85f,19.6f,0),
									new Vector3(91.3f,57.7f,0),
									new Vector3(96.7f,89.9f,0),
									new Vector3(104.9f,132.5f,0)

		};
		//112.8607 -46.52237,  123 -10.8,  135.1 26,  137.7 55.5,  145.8 89.7, 154 128.1,
		itemPOs4 = new Vector3[6] {new Vector3(112.8607f,-46.52237f,0),
									new Vector3(123f,-10.8f,0),
									new Vector3(135.1f,26f,0),
									new Vector3(137.7f,55.5f,0),
									new Vector3(145.8f,89.7f,0),
									new Vector3(154f,128.1f,0)

		};

		//105  -22,   110.3 -25,   116.3 -30.3,   123.1 -33.3,    128.4 -35.6,    140.5 -43.2
		btnPOs1 = new Vector3[6] {new Vector3(105,-22,0),
									new Vector3(110.3f,-25,0),
									new Vector3(116.3f,-30.3f,0),
									new Vector3(123.1f,-33.3f,0),
									new Vector3(128.4f,-35.6f,0),
									new Vector3(140.5f,-43.2f,0)

		};
		//76.9 -43.9, 81.7 -49.2,   83.7 -51.6,  85.7 -53.2,   92.1 -59.6,    103 -66.5,
		btnPOs2 = new Vector3[6] {new Vector3(76.9f,-43.9f,0),
									new Vector3(81.7f,-49.2f,0),
									new Vector3(83.7f,-51.6f,0),
									new Vector3(85.7f,-53.2f,0),
									new Vector3(92.1f,-59.6f,0),
									new Vector3(103f,-66.5f,0)

		};
		//79 43.1,  83.5 49.1,  88.8 55.9,  92.6 63.4,   96.4 73.9,  95.6 85.2,
		btnPOs3 = new Vector3[6] {new Vector3(79,43.1f,0),
									new Vector3(83.5f,49.1f,0),
									new Vector3(88.8f,55.9f,0),
									new Vector3(92.6f,63.4f,0),
									new Vector3(96.4f,73.9f,0),
									new Vector3(95.6f,85.2f,0)

		};
		//109 11      115.8 19.3,    130.1 26.8,    136.1 32.8,    146.6 42.6,    162.7 50.2,
		btnPOs4 = new Vector3[6] {new Vector3(109,11,0),
									new Vector3(115.8f,19.3f,0),
									new Vector3(130.1f,26.8f,0),
									new Vector3(136.1f,32.8f,0),
									new Vector3(146.6f,42.6f,0),
									new Vector3(162.7f,50.2f,0)

		};


		item_btn1 = this.transform.Find ("item/1");
		item_btn2 = this.transform.Find ("item/2");
		item_btn3 = this.transform.Find ("item/3");
		item_btn4 = this.transform.Find ("item/4");
		item_btn5 = this.transform.Find ("item/5");




		btn1 = this.transform.Find ("btn/1");
		btn2 = this.transform.Find ("btn/2");
		btn3 = this.transform.Find ("btn/3");
		btn4 = this.transform.Find ("btn/4");


		//首字母下移
		btn_item1 = this.transform.Find ("btnitem/1");
		btn_item2 = this.transform.Find ("btnitem/2");
		btn_item3 = this.transform.Find ("btnitem/3");
		btn_item4 = this.transform.Find ("btnitem/4");



		// All four buttons share one handler; Click tells them apart by comparing the sender
		// Transform with btn1 to btn4.
		NewEventInterface.AddOnEvent(btn1, new NewEventInterface.callBC(Click), "onClick");
		NewEventInterface.AddOnEvent(btn2, new NewEventInterface.callBC(Click), "onClick");
		NewEventInterface.AddOnEvent(btn3, new NewEventInterface.callBC(Click), "onClick");
		NewEventInterface.AddOnEvent(btn4, new NewEventInterface.callBC(Click), "onClick");
		openRoot = this.transform.Find ("openRoot");
		init ();
	}

	/// <summary>
	/// Resets digits 1 to 4 to 0 and snaps items and markers to entry 0 without tweening; the
	/// direction flags are not reset.
	/// </summary>
	void init(){
		lock1 = 0;
		lock2 = 0;
		lock3 = 0;
		lock4 = 0;
		item_btn1.localPosition = itemPOs1[0];
		item_btn2.localPosition = itemPOs2[0];
		item_btn3.localPosition = itemPOs3[0];
		item_btn4.localPosition = itemPOs4[0];

		btn_item1.localPosition = btnPOs1[0];
		btn_item2.localPosition = btnPOs2[0];
		btn_item3.localPosition = btnPOs3[0];
		btn_item4.localPosition = btnPOs4[0];
	}

	/// <summary>
	/// A Transform other than btn1 to btn4 falls through every branch and changes nothing.
	/// </summary>
	void Click(Transform tr){
		if(isOpen){
			return;
		}
		if(tr == btn1){
			// Counting down: at -1 the digit reflects to 1 and the direction turns upward.
			if(up1 == true){
				lock1--;
				if(lock1 == -1){
					lock1 = 1;
					up1 = false;
				}
			}else{
				// Counting up: 6 would be past the last table entry, so it reflects to 4 and the
				// direction turns downward; from 0 the clicks give 1, 2, 3, 4, 5, 4, 3, 2, 1, 0,
				// 1, and the value never leaves 0 to 5.
				lock1++;
				// Overwrites any levelCount set in the Inspector on every click, so the turning
				// point is fixed at 6.
				levelCount = 6;
				if(lock1 == levelCount){
					lock1 = levelCount - 2;
					up1 = true;
				}
			}

			// The item move also plays the click sound and runs the solution check, so the check
			// sees the digit already updated.
			changePassWord (item_btn1, lock1, itemPOs1);
			changeItemPos (btn_item1, lock1, btnPOs1);
		}else if(tr == btn2){
			if(up2 == true){
				lock2--;
				if(lock2 == -1){
					lock2 = 1;
					up2 = false;
				}
			}else{
				lock2++;
				levelCount = 6;
				if(lock2 == levelCount){
					lock2 = levelCount - 2;
					up2 = true;
				}
			}

			changePassWord (item_btn2, lock2, itemPOs2);
			changeItemPos (btn_item2, lock2, btnPOs2);
		}else if(tr == btn3){
			if(up3 == true){
				lock3--;
				if(lock3 == -1){
					lock3 = 1;
					up3 = false;
				}
			}else{
				lock3++;
				levelCount = 6;
				if(lock3 == levelCount){
					lock3 = levelCount - 2;
					up3 = true;
				}
			}

			changePassWord (item_btn3, lock3, itemPOs3);
			changeItemPos (btn_item3, lock3, btnPOs3);
		}else if(tr == btn4){
			if(up4 == true){
				lock4--;
				if(lock4 == -1){
					lock4 = 1;
					up4 = false;
				}
			}else{
				lock4++;
				levelCount = 6;
				if(lock4 == levelCount){
					lock4 = levelCount - 2;
					up4 = true;
				}
			}

			changePassWord (item_btn4, lock4, itemPOs4);
			changeItemPos (btn_item4, lock4, btnPOs4);
		}
	}

	/// <summary>
	/// Moves go to posList[numb] over 0.3 seconds, and the button sound plays unless audio is
	/// false; numb stays in 0 to 5 because of Click's bounce.
	/// </summary>
	void changePassWord(Transform go,int numb,Vector3[] posList,bool audio = true){
		Vector3 targetPos = posList [numb];
		go.DOLocalMove (targetPos, 0.3f);
		if (audio) {
			audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		}
		if(lock1 == ans1 && lock2 == ans2 && lock3 == ans3 && lock4 == ans4){
			// If GetCanOp() returns false, isOpen stays false, the digits can still change, and
			// the check repeats on the next click.
			if (GetCanOp ()) {
				onOpen ();
				isOpen = true;
			}
		}
	}
	/// <summary>
	/// Marker tween only: no sound and no solution check.
	/// </summary>
	void changeItemPos(Transform go,int numb,Vector3[] posList){
		Vector3 targetPos = posList [numb];
		go.DOLocalMove (targetPos, 0.3f);
	}
}
