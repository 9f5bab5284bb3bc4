/*
 * Creates, caches and reopens UI pages, and fades a full-screen mask. PagesConfig parses a
 * tab-separated table into rows keyed by page name, and UIManager looks rows up with
 * PageType.ToString() to find the prefab path. On a page's first request, the prefab is
 * instantiated under headPanel and its UIBase is cached in pageDict. From then on, the cached
 * object is returned and refreshed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lookups use the member name, not the number, so each name must match a key column in the page
/// table exactly; renaming a member breaks its lookup.
/// </summary>
public enum PageType
{
	chuangguan = 1, 
	vip,
	zengsong, 
	woyaodengji,
	chengjiu,   
	carport, 
	treasure, 
	sc, 
	win,
	lose,
	goumaidef,
	goumairq,
	goumairmb,
	goumaitip,
	goumaionlylook,
	goumaiboom,
	goumaijiaoyi,
	goumaiduiju,
	pvp,
	pvpfind,
	changelv,
	sctip,
	touxiang,
	touxiangShop,
	level,
	touxiangAd,
	ditu2,
	touxiangAdResult,
	bgview,
	haoyouyaoqing,
	diquangchengjiu,
	chushaauto,
	chushaalert,
	chushapvp,
	scsell,
	subway,
	noqsc,
	noqboom,
	showgift,
	newgift,
	libao,
	mapsc,
	sckeepgoing,
	fbcheat,
	page_wenhao,
	page_bonus,
	page_right,
	page_car_left,
	page_zhongqiu,
	libao_cj,
	libao_xinshou,
	libao_lh,
	dslb_xianshi,
	dslb_lbjn,
	dslb_mrth,
	dslb_vip,
	dslb_fcnzl,
	dslb_lbjntg,
	dslb_thxs,
	dslb_lbjngld,
	dslb_mklcg,
	dslb_wudi,
	dslb_xinshou,
	dslb_libao10,
	zuanshilibao,
	zuanshilibaolingqu,
	chuizi,
	GoumaiCoinSingle,//单笔金币购买
	GoumaiDiamondSingle,//单笔钻石购买
	ScSecondDay,//第二天双倍金币礼包
	ScLowcoinGift,//金币不足时弹出的礼包
	LibaoRemoveAd,//去除广告的内购界面
	BanCommodityNotificator,//禁用商品时的提示框
	LibaoFiveCar,//5辆低级车礼包
	LibaoTwoLowCar,//2辆低级车礼包
	libaozsxsj,
	libaozsxsjling,
	page_vip,
	UISettingView,
	ScBuy,
	xiadanwait,
	top_tip,
	LuckyBox,
	daoju,
	dslb_mkl,
	duihuan,
	fail,
	gold,
	goldtip,
	jiesuan,
	jiesuozhangjie,
	jump,
	libao2,
	libao2_m,
	libao_chaoji,
	libao_chaoji_m,
	libao_guoguan,
	libao_guoguan_m,
	libao_haohua,
	libao_haohua_m,
	libao_lbjn,
	libao_lbjn_m,
	libao_m,
	libao_mkl,
	libao_mkl_m,
	libao_wudi,
	libao_wudi_m,
	libao_xinshou_m,
	libaowudi,
	libaowudi_m,
	libaozuanshi,
	libaozuanshi_m,
	load,
	lockmatch,
	match,
	matchsz,
	pvpfail,
	qiandao,
	readymatch,
	shijia1,
	shijia2,
	shijia3,
	shijia4,
	shijiaend,
	shop,
	tehui,
	tip1,
	tip2,
	top,
	victory,
	youhui,
};

public class PageConfig
{
	public string key;
	public string name;
	public string res;
	public int parentID;
	/// <summary>
	/// The six optional columns are kept as raw strings, and each is null when its column is
	/// missing.
	/// </summary>
	public string peizhi, czpeizhi, dhpeizhi, songpeizhi, priceMoney, priceDiamond;
	
	public PageConfig(string key, string name, string res, int pid)
	{
		this.key = key;
		this.name = name;
		this.res = res;
		
		parentID = pid;
	}
}

public class PagesConfig
{
	private Dictionary<string, PageConfig> cfgByPage = null;
	
	/// <summary>
	/// Row 0 is a header and is always skipped; blank lines are skipped, and a trailing '\r' is
	/// stripped so tables with CRLF line endings parse the same way.
	/// </summary>
	public void ParseConfig(string cfg)
	{
		string[] row = cfg.Split('\n');
		for (int i = 0; i < row.Length; i++) {
			if (i == 0)
				continue; // 第一行说明
			if (string.IsNullOrEmpty(row[i]) || string.IsNullOrEmpty(row[i].Trim()))
				continue;
			string[] lie = row[i].TrimEnd('\r').Split('\t');
			ParseLine(lie);
		}
	}
	
	private void ParseLine(string[] l)
	{
		// The first four columns are required: fewer columns, or a non-numeric fourth column,
		// makes this line throw.
		PageConfig pageCfg = new PageConfig(l[0], l[1], l[2], int.Parse(l[3]));
		// Padding to 10 entries lets short rows leave their optional fields null instead of
		// failing.
		Array.Resize(ref l, Math.Max(l.Length, 10));
		pageCfg.peizhi = l[4]; pageCfg.czpeizhi = l[5]; pageCfg.dhpeizhi = l[6]; pageCfg.songpeizhi = l[7]; pageCfg.priceMoney = l[8]; pageCfg.priceDiamond = l[9];
		
		if (cfgByPage == null) {
			cfgByPage = new Dictionary<string, PageConfig>();
		}
		
		// With duplicate keys the first row wins; later ones are only logged.
		if (cfgByPage.ContainsKey(pageCfg.key)) {
			Debug.Log("页面配置表有重复的page:" + pageCfg.key);
			return;
		}
		cfgByPage[pageCfg.key] = pageCfg;
		
	}
	
	/// <summary>
	/// Returns null, with a log message, for a key that is not in the table.
	/// </summary>
	public PageConfig GetCfg(string s)
	{
		if (!cfgByPage.ContainsKey(s)) {
			Debug.Log("没找到页面配置文件:" + s);
			return null;
		}
		return cfgByPage[s];
	}
}
public class UIManager : MonoBehaviour
{
	private static UIManager instance = null;
	/// <summary>
	/// One UIBase per PageType; closeUI calls Exit but does not remove the entry.
	/// </summary>
	public Dictionary<PageType, UIBase> pageDict = new Dictionary<PageType, UIBase>();
	public UIPanel maskPanel;
	public GameObject[] baseWindows;
	public GameObject headPanel;
	
	public static UIManager GetInstance ()
	{
		if (instance != null) {
			return instance;
		}
		return null;
	}

	private GameObject newUIPrefab (string res)
	{
		Debug.Log("---- " + res);
		GameObject prefabObj = GameObject.Instantiate (Resources.Load (ResourcePathDefine.ResourceUIPath + res)) as GameObject;
		
		// A freshly instantiated object has no parent, so its root is itself and this line parents
		// it to headPanel.
		prefabObj.transform.root.parent = headPanel.transform;
		prefabObj.transform.localScale = Vector3.one;
		prefabObj.transform.position = Vector3.zero;
		if(prefabObj.GetComponent<KKUIGenerateUnit>()){

				prefabObj.GetComponent<KKUIGenerateUnit>().SetPos();
		}
		
		return prefabObj;

	}

	public void setMaskDepth (int deep)
	{
		maskPanel.depth = deep;
	}
	
	/// <summary>
	/// Creates and refreshes the page only on its first request; later calls return the cached page
	/// without Refresh, unlike openUI.
	/// </summary>
	public UIBase getUI (PageType pagetype)
	{
		GameObject prefabObj = null;
		
		if (!pageDict.ContainsKey (pagetype)) {
			PagesConfig cfg = ConfigManager.GetInstance ().pagesConfig;
			PageConfig pageCfg = cfg.GetCfg (pagetype.ToString ());
			
			prefabObj = newUIPrefab (pageCfg.res);
		
			pageDict [pagetype] = prefabObj.GetComponent<UIBase> ();
		
			pageDict [pagetype].Refresh (null);
			
			return pageDict [pagetype];
		}
		
		return pageDict [pagetype];
	}
	
	/// <summary>
	/// Refreshes the page on every call, whether or not it was just created.
	/// </summary>
	public UIBase openUI (PageType pagetype)
	{
		PagesConfig cfg = ConfigManager.GetInstance ().pagesConfig;
		PageConfig pageCfg = cfg.GetCfg (pagetype.ToString ());
		
		GameObject prefabObj = null;
		if (!pageDict.ContainsKey (pagetype)) {	
			prefabObj = newUIPrefab (pageCfg.res);
		
			pageDict [pagetype] = prefabObj.GetComponent<UIBase> ();
		}
		pageDict [pagetype].Refresh (null);
		
		return pageDict [pagetype];
	}

	/// <summary>
	/// Always instantiates a new copy and never caches it in pageDict, so isExistPage and closeUI
	/// do not see it.
	/// </summary>
	public GameObject openUIAfterReturnGameObject (PageType pagetype)
	{
		PagesConfig cfg = ConfigManager.GetInstance ().pagesConfig;
		PageConfig pageCfg = cfg.GetCfg (pagetype.ToString ());
		
		GameObject prefabObj = newUIPrefab (pageCfg.res);

		if(prefabObj!=null){

		prefabObj.GetComponent<UIBase> ().Refresh (null);	

		}

		return prefabObj;
	}
	
	
	public void closeUI (PageType pagetype)
	{
		if (pageDict.ContainsKey (pagetype)) {
			pageDict [pagetype].Exit ();
		}
	}

	/// <summary>
	/// Reports whether a page has been cached, not whether it is currently visible.
	/// </summary>
	public bool isExistPage( PageType pagetype ){
		if (GetInstance ().pageDict.ContainsKey (pagetype)) {
		
			return true;
		}
		return false;
	}
	
	
	public UISprite maskUI;
	private bool isOutMask = false;
	
	/// <summary>
	/// Starts a fade from transparent; easeoutMask then adds twice deltaTime per frame, so full
	/// opacity is reached in about half a second, after which the fade stops and the mask stays
	/// visible.
	/// </summary>
	public void startMask ()
	{
		isOutMask = true;
		maskUI.alpha = 0.0f;
		maskUI.gameObject.SetActive (true);
	}
	
	private void easeoutMask ()
	{
		if (!isOutMask) {
			return;
		}
		maskUI.alpha += Time.deltaTime * 2;
		if (maskUI.alpha > 1) {
			maskUI.alpha = 1;
			isOutMask = false;
		}
	}
	
	public void destroyUI()
	{
		
	}
	
	private void Awake ()
	{
		instance = this;
	}
	
	private PagesConfig pageConfig; 
	
	private void Start ()
	{
	}
	
	private void Update ()
	{
		easeoutMask ();
	}
}
