/*
 * Shows one car at a time from the car config, selected by idx, and lets the player unlock,
 * upgrade or race it. Start wires every button, reads the stored car index, replaces whatever sits
 * under the scene object "CarPort" with that car's model, then fills the stats and the buy/upgrade
 * button. The active state of rmbSp, set by updateBtn, and the price text in qianghuaBtnL are
 * shared state that pveDown, qianghuaDown and matchContinue read back to choose a payment path.
 * Each frame, Update hides offer buttons whose flags are set and runs barExec, which animates the
 * stat bars.
 */
using System;
using UnityEngine;

public class UICarPort : UIBase
{
	public UILabel libaoL;
	/// <summary>
	/// Local pose given to each spawned car; clearCarport overwrites both with the pose of the
	/// first object already under CarPort, so new models sit where that scene object stood.
	/// </summary>
	public Vector3 prePos = Vector3.zero;
	public Vector3 preElr = new Vector3( 0, 157.39f, 0 );
	/// <summary>
	/// Set in Awake, so Instance is null until this component has awakened.
	/// </summary>
	private static UICarPort instance = null;

	public static UICarPort Instance {
		get {
			return instance;
		}
	}

	private bool isQiandao = false;

	public GameObject[] starArr;

	public UIButton libaoBtn;
	public UIButton meiritehuiBtn;
	public UIButton libaoLbjnBtn;
	public UIButton libaoxinshou;

	public UIButton right_libao_jb;
	public UIButton right_libao_dj;
	public UIButton right_libao_lbjntg;

	public UIButton pveBtn;
	public UIButton qianghuaBtn;
	public UIButton leftArrowBtn;
	public UIButton rightArrowBtn;

	public UISprite[] dianArr;

	public UISprite carSp;
	public UISprite levelSp;
	public UILabel levelSpLabel;

	public UIProgressBar speedBar;
	public UIProgressBar accBar;

	public UIProgressBar speedNextBar;
	public UIProgressBar accNextBar;

	public UILabel speedL;
	public UILabel accL;

	
	/// <summary>
	/// Targets that updatebar raises the four bars toward; setCarSpeed sets them by dividing config
	/// values by fixed maxima.
	/// </summary>
	private float accV = 0.0f;
	private float speedV = 0.0f;
	private float danqiV = 0.0f;
	private float coinV = 0.0f;
	private float accNextV =  0.0f;
	private float speedNextV = 0.0f;

	public UILabel qianghuaBtnL;

	/// <summary>
	/// Index of the car on screen, kept within 0..carsConfig.GetCount()-1 by the arrow handlers; it
	/// is written back to ConfigManager.Idx only on unlock or when a race starts.
	/// </summary>
	public int idx = 0;
	/// <summary>
	/// Root of the spawned car model; qianghuaEffect parents its effect here.
	/// </summary>
	private GameObject go1;
	/// <summary>
	/// Found by name in clearCarport; UpdateCarInfo uses it, so it must already be set before
	/// either arrow is clicked.
	/// </summary>
	private Transform CarPort;

	/// <summary>
	/// Per-frame step: setCarSpeed sets resetBar, resetBar switches to updatebar, and updatebar
	/// switches to idle once every bar is at its target, so each stat change replays the fill from
	/// zero.
	/// </summary>
	private barmethod barExec = null;

	
	public GameObject qhSp;
	public GameObject coinSp;
	public GameObject rmbSp;
	public GameObject lockSp;
	public GameObject manjiSp;
	private delegate void barmethod();

	public UILabel carname;


	public UIButton right_libaoBtn;
	public UILabel right_libaoL;

	public Transform blink;

	
	private void Awake ()
	{
		instance = this;

	}

	private void Start ()
	{   

		UIEventListener.Get (right_libao_jb.gameObject).onClick = right_libao_jbDown;

		GameAdsManager.Instance.goldTrans = right_libao_jb.transform.parent;
		GameAdsManager.Instance.blink = blink;

		UIEventListener.Get (libaoBtn.gameObject).onClick = libaoDown;
		
		UIEventListener.Get (libaoLbjnBtn.gameObject).onClick = libaoLbjnDown;
		UIEventListener.Get (meiritehuiBtn.gameObject).onClick = meiritehuiDown;
		UIEventListener.Get (libaoxinshou.gameObject).onClick = libaoxinshouDown;
		UIEventListener.Get (right_libao_dj.gameObject).onClick = right_libao_djDown;
		UIEventListener.Get (right_libao_lbjntg.gameObject).onClick = right_libao_lbjntgDown;
		
		UIEventListener.Get (pveBtn.gameObject).onClick = pveDown;
		UIEventListener.Get (qianghuaBtn.gameObject).onClick = qianghuaDown;
		UIEventListener.Get (leftArrowBtn.gameObject).onClick = leftArrowDown;
		UIEventListener.Get (rightArrowBtn.gameObject).onClick = rightArrowDown;
		
		UIEventListener.Get (right_libaoBtn.gameObject).onClick = libaoDownLeft;

		// Read before clearCarport, because clearCarport spawns the model for idx.
		idx = ConfigManager.GetInstance ().Idx;
		
		clearCarport ();
		
		// Starts idle; the setCarSpeed call below replaces it with resetBar.
		barExec = new barmethod (idle);

		// Guarantees that car 0 can always be raced, even on a fresh save.
		if (!ConfigManager.GetInstance ().isUnlockCar (0)) {
			ConfigManager.GetInstance ().setUnlockCar (0);
		}

		GameFacadeManager.Instance.carPortliboName (libaoL,right_libaoL,libaoBtn,libaoLbjnBtn);
		
		// updateBtn calls setCarSpeed again at its end, so the stats are computed twice here.
		setCarSpeed ();
		updateBtn ();

		// Restores normal game speed in case the screen is entered from a paused or slowed state.
		Time.timeScale = 1.0f;

		GameAdsManager.Instance.launchShowInterstitial();



	}
	
	void Update ()
	{
		updateDslb ();
		
		if (barExec != null) {
						barExec ();
				}
		GameFacadeManager.Instance.backEscape ();
	}
	
	/// <summary>
	/// Each Dslb_* flag equal to 1 hides its offer button; the activeSelf check makes SetActive run
	/// once, and nothing in this method shows a button again.
	/// </summary>
	private void updateDslb(){
		if (ConfigManager.GetInstance ().Dslb_lbjntg == 1 && right_libao_lbjntg.gameObject.activeSelf) {
			right_libao_lbjntg.gameObject.SetActive(false);
		}
		if (ConfigManager.GetInstance ().Dslb_vip == 1 && libaoLbjnBtn.gameObject.activeSelf) {
			libaoLbjnBtn.gameObject.SetActive(false);
		}	
		if (ConfigManager.GetInstance ().Dslb_thxs == 1 && meiritehuiBtn.gameObject.activeSelf) {
			meiritehuiBtn.gameObject.SetActive(false);
		}
		
		if (ConfigManager.GetInstance ().Dslb_lbjngld == 1 && right_libao_dj.gameObject.activeSelf) {
			right_libao_dj.gameObject.SetActive(false);
		}
		
		if (ConfigManager.GetInstance ().Dslb_mklcg == 1 && right_libao_jb.gameObject.activeSelf) {
			right_libao_jb.gameObject.SetActive(false);
		}
		
		if (ConfigManager.GetInstance ().Dslb_wudi == 1 && libaoBtn.gameObject.activeSelf) {
			libaoBtn.gameObject.SetActive(false);
		}
		
		if (ConfigManager.GetInstance ().Dslb_xinshou == 1 && libaoxinshou.gameObject.activeSelf) {
			libaoxinshou.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns without spawning when no "CarPort" object exists in the scene.
	/// </summary>
	private void clearCarport ()
	{
		go1 = GameObject.Find ("CarPort");
		if (go1 == null) {
						return;
				}
	
		CarPort = go1.transform;
		
		if (CarPort.childCount > 0) {
			// The first child's pose is captured before destruction and reused for every car
			// spawned later.
			prePos = CarPort.GetChild (0).localPosition;
			preElr = CarPort.GetChild (0).localEulerAngles;
			for (int j = 0; j < CarPort.childCount; j++) {
				// Destroy takes effect at the end of the frame, so childCount and the child
				// indices stay stable while this loop runs.
				GameObject.Destroy (CarPort.GetChild (j).gameObject);
			}
		}
		
		UpdateCarInfo ();
	}

	/// <summary>
	/// Each bar grows by Time.deltaTime per frame, so a climb from 0 to 1 takes about one second; a
	/// bar at or past its target is clamped to it. With a target of 0.5 at 60 frames per second,
	/// the bar settles after about 30 frames. isOver stays true only if all four bars were already
	/// settled this frame.
	/// </summary>
	private void updatebar ()
	{

		bool isOver = true;
		if (speedBar.value >= speedV) {
			speedBar.value = speedV;
				} else {
						speedBar.value += Time.deltaTime;
			isOver = false;
				}
	
		if (accBar.value >= accV) {
			accBar.value = accV;
				} else {
						accBar.value += Time.deltaTime;
			isOver = false;
				}
				
				if (speedNextBar.value >= speedNextV) {
			speedNextBar.value = speedNextV;
				} else {
						speedNextBar.value += Time.deltaTime;
			isOver = false;
				}
			
			if (accNextBar.value >= accNextV) {
			accNextBar.value = accNextV;
				} else {
						accNextBar.value += Time.deltaTime;
			isOver = false;
				}
				
				
				if (isOver) {
						barExec = idle;
				}
	
	}

	private void idle ()
	{

	}

	public void resetJL ()
	{

	}
	
	
	public void chengjiuDown (GameObject go)
	{
		UIManager.GetInstance ().openUI (PageType.chengjiu);
	}
	
	public void choujiangDown (GameObject go)
	{
		GameFacadeManager.Instance.nextPage (GameState.treasureUI);
	}
	
	public void meiritehuiDown (GameObject go)
	{
		GameFacadeManager.Instance.popLibaoManagerBai(PageType.dslb_xianshi);
	}
	
	public void scDown (GameObject go)
	{
		GameFacadeManager.Instance.nextPage (GameState.scUI);
	}
	
	public void addDown (GameObject go)
	{
		GameFacadeManager.Instance.nextPage (GameState.scUI);
	}
	
	
	
	public void right_libao_jbDown (GameObject go)
	{
		GameAdsManager.Instance.buttonEventReward (1);
	}

	
	public void right_libao_djDown (GameObject go)
	{
		GameFacadeManager.Instance.popLibaoManagerBai(PageType.dslb_lbjn);
	}
	
	/// <summary>
	/// For a locked car, the price is read back from qianghuaBtnL, which updateBtn fills with the
	/// unlock cost. Example: Money 500 and price 800 give fuji = -300, which opens goumaidef; if
	/// Money is at least the price, goumaitip opens with this page as father, and confirming leads
	/// to matchContinue.
	/// </summary>
	public void pveDown (GameObject go)
	{
		if (!ConfigManager.GetInstance ().isUnlockCar (idx)) {
			if(rmbSp.gameObject.activeSelf){
				GoumaiDefUI defUI = UIManager.GetInstance ().openUI (PageType.goumairmb) as GoumaiDefUI;
				defUI.setFatherUI (this);  
				defUI.setText (int.Parse (qianghuaBtnL.text), 0, carname.text,levelSp.spriteName);
			}else{
			
			int jiage = int.Parse (qianghuaBtnL.text);
			int fuji = ConfigManager.GetInstance ().Money - jiage;
			if (fuji < 0) {
				GoumaiDefUI defUI = UIManager.GetInstance ().openUI (PageType.goumaidef) as GoumaiDefUI;
				defUI.setText (jiage, 0, null, null);
			} else {
				GoumaiDefUI defUI = UIManager.GetInstance ().openUI (PageType.goumaitip) as GoumaiDefUI;
				defUI.setFatherUI (this);  
				defUI.setText (jiage, 0, "Purchase " + jiage + " to unlock the vehicle?", null);
			}
		
			}
			return;
		}
		// An unlocked car is stored as both the chosen car type and Idx before the level page
		// opens.
		GameFacadeManager.isPVP = false;
		ConfigManager.GetInstance ().chanceCartype (idx);
		ConfigManager.GetInstance ().Idx = idx;
		GameFacadeManager.Instance.nextPage (GameState.LevelUI);
	
	}
	
	/// <summary>
	/// Called back by a purchase dialog. The coin price is charged only when rmbSp is hidden, and
	/// the Money setter receives the negated price, in the same way qianghuaDown charges. The
	/// unlock runs only if the car is still locked, and it starts the car at level 0.
	/// </summary>
	public override void matchContinue(bool isBuySucceed){	
	
		if (isBuySucceed) {
			
			int jiage = int.Parse (qianghuaBtnL.text);
			if(!rmbSp.gameObject.activeSelf){
				ConfigManager.GetInstance ().Money = -jiage;
			}
			if (!ConfigManager.GetInstance ().isUnlockCar (idx)) {
				ConfigManager.GetInstance ().setUnlockCar (idx);
				GameFacadeManager.Instance.openTipTxt ("successful");
				ConfigManager.GetInstance ().setCarLevel (idx, 0);
				ConfigManager.GetInstance ().Idx = idx;

				// Cars 6, 7 and 8 also set their own purchase flags when they are unlocked.
				if (idx == 6) {
					ConfigManager.GetInstance ().Libao30 = 1;
				} else if (idx == 7) {
					ConfigManager.GetInstance ().LibaoWuDi = 1;
				} else if (idx == 8) {
					ConfigManager.GetInstance ().ZuashiLibao = 1;
				}
				
				updateBtn ();
			}
		
		}
	}
	
	
	/// <summary>
	/// Needs a live connection and a non-empty pvpPlayer before entering; otherwise it shows a tip
	/// and reconnects, or opens the touxiang page.
	/// </summary>
	public void pvpDown (GameObject go)
	{
			
		if (!GameFacadeManager.Instance.isConnect) {
			GameFacadeManager.Instance.openTipTxt ("请连接网络");
			GameFacadeManager.Instance.connectTehui ();
			return;
		}
		if (GameFacadeManager.Instance.pvpPlayer == string.Empty) {
			UIManager.GetInstance ().openUI (PageType.touxiang);	
			return;
		}
		enterPVP ();
		
	}
	

	public void enterPVP ()
	{
		GameFacadeManager.isPVP = true;
		// Takes the stored Idx rather than idx, so the car used is the last one saved, not
		// necessarily the one on screen.
		MatchManager.playerCarID = ConfigManager.GetInstance ().Idx;
		GameFacadeManager.Instance.nextPage (GameState.jinjiUI);
	}
	/// <summary>
	/// Attaches a three-second self-destroying SK_Recover effect to the car model of the carport
	/// page; getUI creates that page if it is not yet cached.
	/// </summary>
	private void qianghuaEffect ()
	{
		if (Instance.go1 != null) {
			GameObject prefabObj = GameObject.Instantiate (Resources.Load (ResourcePathDefine.ResourceSkillPath + "SK_Recover")) as GameObject;

			prefabObj.transform.parent = (UIManager.GetInstance ().getUI (PageType.carport) as UICarPort).go1.transform;
			prefabObj.transform.localPosition = Vector3.zero;
			prefabObj.transform.localEulerAngles = Vector3.zero;

			AutoDestroySkill skillScript = prefabObj.AddComponent<AutoDestroySkill> ();
			skillScript.destroyTime = 3f;

			SoundController.instance.PlayEffectSound ("shield-04", false, 0.6f);
		}
	}
	
	/// <summary>
	/// Decrementing first makes level n light stars 0..n-1: level 3 shows three stars, and level 0
	/// shows none.
	/// </summary>
	private void refreshStar (int l)
	{
		l--;
		
		for (int i = 0; i < starArr.Length; i++) {
			if (l >= i) {
				starArr [i].SetActive (true);
			} else {
				starArr [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Chooses one of three button states. At maximum level, or with no config for the current
	/// level, the button is disabled and the manji sprite shows. A locked car shows the lock plus
	/// the coin or rmb sprite, depending on cfg.rmb, with the unlock price. An unlocked car shows
	/// its stars and the next level's cost.
	/// </summary>
	public void updateBtn ()
	{
		QianghuaConfig cfg = ConfigManager.GetInstance ().qianghuasConfig.GetCfg (idx, ConfigManager.GetInstance ().getCarLevel (idx));
		QianghuaConfig nextCfg = ConfigManager.GetInstance ().qianghuasConfig.GetCfg (idx, ConfigManager.GetInstance ().getCarLevel (idx) + 1);
		QianghuaConfig maxLevel = ConfigManager.GetInstance ().qianghuasConfig.GetMaxLevel (idx);
		
		if (cfg == null || cfg.level == maxLevel.level) {
			qhSp.gameObject.SetActive (false);
			coinSp.gameObject.SetActive (false);
			rmbSp.gameObject.SetActive (false);
			lockSp.gameObject.SetActive (false);
			
			qianghuaBtnL.gameObject.SetActive (false);
			manjiSp.gameObject.SetActive (true);
			refreshStar (maxLevel.level);
			qianghuaBtn.isEnabled = qianghuaBtn.enabled = false;
		} else {
			manjiSp.gameObject.SetActive (false);
			qianghuaBtnL.gameObject.SetActive (true);
			qianghuaBtn.isEnabled = qianghuaBtn.enabled = true;
				
			if (!ConfigManager.GetInstance().isUnlockCar(idx)) {
				// Whether rmbSp ends up active here decides which payment path the click handlers
				// and matchContinue take later.
				if (cfg.rmb == 0) {
					qhSp.gameObject.SetActive (false);
					coinSp.gameObject.SetActive (true);
					rmbSp.gameObject.SetActive (false);
					lockSp.gameObject.SetActive (true);
					qianghuaBtnL.text = cfg.money.ToString ();
				} else {
			
					qhSp.gameObject.SetActive (false);
					coinSp.gameObject.SetActive (false);
					rmbSp.gameObject.SetActive (true);
					lockSp.gameObject.SetActive (true);
					
					qianghuaBtnL.text = cfg.money.ToString ();
				}
			} else {
				qhSp.gameObject.SetActive (true);
				coinSp.gameObject.SetActive (false);
				rmbSp.gameObject.SetActive (false);
				lockSp.gameObject.SetActive (false);
				refreshStar (cfg.level);

				// With no next level, the current level's cost is shown instead.
				if (nextCfg != null) {
					qianghuaBtnL.text = nextCfg.money.ToString ();
				} else {
					qianghuaBtnL.text = cfg.money.ToString ();
				}
			}
				
			
				

				
				
		}
		
			
		// Resets and replays the stat bars for the car now selected.
		setCarSpeed ();

	}
	
	/// <summary>
	/// A locked car is priced from its current level's config, which is the unlock cost; an
	/// unlocked car is priced from level+1, which is the upgrade cost.
	/// </summary>
	public void qianghuaDown (GameObject go)
	{
		int coin = ConfigManager.GetInstance ().Money;
		int level = ConfigManager.GetInstance ().getCarLevel (idx);
		QianghuaConfig currCfg = null;
		if (!ConfigManager.GetInstance ().isUnlockCar (idx)) {
			currCfg = ConfigManager.GetInstance().qianghuasConfig.GetCfg (idx, level);
		} else {
			currCfg = ConfigManager.GetInstance().qianghuasConfig.GetCfg (idx,level+1);
		}
		
			

		
		
		// The rmb path always goes through the purchase dialog and never touches coins.
		if (rmbSp.gameObject.activeSelf) {
			GoumaiDefUI defUI = UIManager.GetInstance ().openUI (PageType.goumairmb) as GoumaiDefUI;
				defUI.setFatherUI (this);  
				defUI.setText (int.Parse (qianghuaBtnL.text), 0,carname.text,levelSp.spriteName);
			return;
		}
		// Example: Money 1500 and an upgrade cost of 1200 give jieyu = 300, so the upgrade goes
		// ahead; Money 1000 gives -200 and opens goumaidef.
		int jieyu = coin - currCfg.money;
		
		
		if (jieyu < 0) {
			if(rmbSp.gameObject.activeSelf){
			}else{
				GoumaiDefUI defUI = UIManager.GetInstance ().openUI (PageType.goumaidef) as GoumaiDefUI;
				defUI.setText (int.Parse (qianghuaBtnL.text), 0, null, null);
			}
		} else {
			
			ConfigManager.GetInstance ().Money = -currCfg.money;
			
			// Unlocking keeps the stored level, while the other branch raises it by one.
			if (!ConfigManager.GetInstance ().isUnlockCar (idx)) {
				ConfigManager.GetInstance ().setUnlockCar (idx);
				GameFacadeManager.Instance.openTipTxt ("successful");
				ConfigManager.GetInstance ().setCarLevel (idx, level);
				
				ConfigManager.GetInstance ().Idx = idx;
				
				updateBtn ();
			} else {
				level++;
				
				// Both the lifetime and the daily upgrade counters are increased, and each is
				// checked against achievement condition 16.
				ConfigManager.GetInstance ().StrongCarHistoryNum++;
				ConfigManager.GetInstance().isChengjiuConditionFinish((int)ChengjiuType.historyType, 16, ConfigManager.GetInstance().StrongCarHistoryNum);
				
				ConfigManager.GetInstance ().StrongCarDayNum++;
				ConfigManager.GetInstance().isChengjiuConditionFinish((int)ChengjiuType.dayType, 16, ConfigManager.GetInstance().StrongCarDayNum);

				qianghuaBtnL.text = currCfg.money.ToString ();
				ConfigManager.GetInstance ().setCarLevel (idx, level);
				qianghuaEffect ();
				GameFacadeManager.Instance.openTipTxt ("Strengthen" + level);

				ConfigManager.GetInstance ().isRedSp ();
			
				setCarSpeed ();
				updateBtn ();
			}
		}
		
	}
	
	/// <summary>
	/// Unlocks the current car at its stored level without changing Money.
	/// </summary>
	public void buycar ()
	{
	
		int level = ConfigManager.GetInstance ().getCarLevel (idx);
		ConfigManager.GetInstance ().setUnlockCar (idx);
		GameFacadeManager.Instance.openTipTxt ("successful");
		ConfigManager.GetInstance ().setCarLevel (idx, level);
		
		ConfigManager.GetInstance ().Idx = idx;

		updateBtn ();
	}

	/// <summary>
	/// Runs as barExec one frame after setCarSpeed; the bars refill from zero starting with the
	/// next frame.
	/// </summary>
	public void resetBar ()
	{
		accBar.value = 0;
		speedBar.value = 0;
		accNextBar.value = 0;
		speedNextBar.value = 0;
		barExec = updatebar;
	}

	/// <summary>
	/// Returns before touching any label when there is no config for the current level, so the
	/// previous car's stats stay visible.
	/// </summary>
	public void setCarSpeed ()
	{
		CarConfig carCfg = ConfigManager.GetInstance ().carsConfig.GetCfg ((uint)idx);
		int level = ConfigManager.GetInstance ().getCarLevel (idx);
		QianghuaConfig cfg = ConfigManager.GetInstance ().qianghuasConfig.GetCfg (idx, level);
		QianghuaConfig nextCfg = ConfigManager.GetInstance ().qianghuasConfig.GetCfg (idx, level + 1);
		
		if (cfg == null) {
			return;
		}
		refreshStar (cfg.level);

		float realSpeed = 368f;
		float realAcc = 225f;
		
		// Bars are fractions of fixed maxima: xianshiSpeed 184 / 368 = 0.5.
		speedV = cfg.xianshiSpeed / realSpeed;
		speedL.text = cfg.speed * 8 + " KM/H";
		
		accV = cfg.acc / realAcc;

		// This works out to 300 / acc seconds. With acc 120 the label reads "2.5 S"; with acc 70
		// it gives 4.285714…, which is longer than 5 characters and is cut to "4.28".
		float accTmp = cfg.acc / 10.0f;
		accTmp = ((10.0f / accTmp) * 3.0f);
		string accStr = accTmp.ToString ();
		
		if (accStr.Length > 5) {
			accStr = accStr.Substring (0, 4);
		}
		
		accL.text = accStr + " S";
	
		
		// At maximum level, the next-level bars equal the current ones.
		if (nextCfg != null) {
			accNextV = nextCfg.acc / realAcc;
			speedNextV = nextCfg.xianshiSpeed / realSpeed;
		} else {
			accNextV = accV;
			speedNextV = speedV;
		}
		// An empty grade is replaced in the config object itself, so it shows as grade A.
		if(carCfg.level==string.Empty)
       	 	carCfg.level="youxitong_a";
		
		// The grade label is chosen by suffix; any suffix other than _b, _a or _s shows as C.
		if(carCfg.level.EndsWith("_b")){
			levelSpLabel.text= "B level";
		}else if(carCfg.level.EndsWith("_a")){
			levelSpLabel.text= "A level";
		}else if(carCfg.level.EndsWith("_s")){
			levelSpLabel.text= "S level";
		}else
		{
			levelSpLabel.text= "C level";
		}    
		
		
		carSp.spriteName = carCfg.carlogo;
		levelSp.spriteName = carCfg.level;
		carname.text = carCfg.cname;
   		carSp.GetComponent<UISprite>().MakePixelPerfect(); 
		
		// Makes Update replay the bar animation for the new values.
		barExec = resetBar;
	}

	public void leftArrowDown (GameObject go)
	{
		idx--;
		
		// Wraps around: moving left from car 0 goes to the last car.
		if (idx < 0) {
			idx = ConfigManager.GetInstance ().carsConfig.GetCount () - 1;
		}
		
		UpdateCarInfo ();
		updateBtn ();
	}
	
	public void rightArrowDown (GameObject go)
	{
		idx++;
		// Wraps around: with 10 cars, moving right from index 9 returns to 0.
		if (idx >= ConfigManager.GetInstance ().carsConfig.GetCount ()) {
			idx = 0;
		}
		
		UpdateCarInfo ();
		updateBtn ();
	}

	/// <summary>
	/// Does nothing when idx has no car config. Otherwise it replaces the model under CarPort with
	/// the config's prefab at scale 2, placed at the saved pose.
	/// </summary>
	private void UpdateCarInfo ()
	{
		CarConfig cfg = ConfigManager.GetInstance ().carsConfig.GetCfg ((uint)idx);
		
		if (cfg != null) {
			if (CarPort.childCount > 0) {
				for (int j = 0; j < CarPort.childCount; j++) {
					GameObject.Destroy (CarPort.GetChild (j).gameObject);
				}
			}
			
			
			go1 = (GameObject)GameObject.Instantiate (Resources.Load (ResourcePathDefine.ResourceCarPrefabPath + cfg.model));
			go1.transform.parent = CarPort;
			
			go1.transform.localPosition = prePos;
			go1.transform.localEulerAngles = preElr;
			go1.transform.localScale = new Vector3 (2f, 2f, 2f);
			KKUtils.AddHeadLightsEffect (go1.transform, false);
			KKUtils.AddHeadChedengsEffect (go1.transform, false);

			// A second instance of the same prefab is parented to the first and turned 180° about
			// Z; it inherits the parent's scale of 2.
			GameObject bottomCar = (GameObject)GameObject.Instantiate (Resources.Load (ResourcePathDefine.ResourceCarPrefabPath + cfg.model));
			bottomCar.transform.parent = go1.transform;
			
			bottomCar.transform.localPosition = prePos;
			bottomCar.transform.localEulerAngles = new Vector3 (0, 0, 180);
			bottomCar.transform.localScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// UIManager calls this each time the page opens through openUI. It starts the sign-in
	/// connection if today's sign-in has not been done, and mutes the Camera's AudioSource when
	/// IsCloseYinxiao is set.
	/// </summary>
	public override void Refresh (object refreshData)
	{
		base.Refresh (refreshData);

		GameFacadeManager.Instance.carPortliboName (libaoL,right_libaoL,libaoBtn,libaoLbjnBtn);
		if (!ConfigManager.GetInstance ().isAreadyQiandao ()) {		
			isQiandao = true;
			GameFacadeManager.Instance.connectQiandao ();
		}
		
		GameFacadeManager.Instance.IsCloseEngineSound=true;

		if (GameFacadeManager.Instance.IsCloseYinxiao) {
			GameObject go = GameObject.Find("Camera");

			if(go!=null){
				AudioSource audio = go.GetComponent<AudioSource>();

				if(audio!=null){
					audio.enabled =false;
				}

			}

		}

		ConfigManager.GetInstance ().isRedSp ();
		popHomeLibao();
	 	isQiandao = false;

	}

	private void popHomeLibao(){
		GameFacadeManager.Instance.popLibaoHomeManager();
	}
	

	public void libaoDownLeft (GameObject go)
	{
		GameFacadeManager.Instance.popLibaoManagerBai(PageType.libao_xinshou);
	}

	public void libaoDown (GameObject go)
	{
		GameFacadeManager.Instance.popLibaoManagerBai(PageType.dslb_wudi);		
	}
	
	public void libaoxinshouDown (GameObject go)
	{
		GameFacadeManager.Instance.popLibaoManagerBai(PageType.dslb_xinshou);		
	}
	
	public void right_libao_lbjntgDown (GameObject go)
	{
		GameFacadeManager.Instance.popLibaoManagerBai(PageType.dslb_lbjntg);
	}
	
	public void libaoLbjnDown (GameObject go)
	{
		GameFacadeManager.Instance.popLibaoManagerBai (PageType.dslb_vip);
	}
	
	public void backDown (GameObject go)
	{
	}
}
