/*
 * The level-selection page groups all configured levels into seasons. Each name in the page
 * config's comma-separated peizhi string is one season, and pageNum = total levels / season count.
 * pageNum NewLevelBtn prefabs are built once; updateUI reuses them for whichever season Bindex
 * selects, and the Bindex setter also opens the chapter-unlock page for a locked season. The
 * selection flows through currBtn: buttons or chanceLevel/chanceLevel3 set it, and
 * refreshLevelJieshao then slides the intro panel out and back with the new level's text and star
 * goals. startDown charges the entry cost for junlakai matches, stores the chosen level and moves
 * the game to the readyMatch state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewLevelUI : DangPage
{
    public GameObject starObj;
    public GameObject gridObj;
    public UILabel star1L;
    public UILabel star2L;
    public UILabel star3L;
    public UIScrollView scrollView;
    /// <summary>
    /// 解凌介绍
    /// </summary>
    public GameObject introduceObj;
    public UILabel levelName;
    public UILabel zhangName;
    public UILabel starL;
    public UILabel chuangguanL;
    public UIButton[] levenBtn;
    public UIButton leftBtn;
    public UIButton rightBtn;
    public GameObject currSp;
    private string[] levelnameArr = null;
    /// <summary>
    /// 解锁介绍
    /// </summary>
    public UILabel introduce1L;
    public UILabel introduce2L;
    private UISprite bgground;
    private int maxcount;
    /// <summary>
    /// 记录倒数第二张图
    /// </summary>
    private int lastindex;
    public UILabel jiesuoL;
    private JiesuoZhangjie zj = null;
    int pageNum = 0;
    private int bigMaxLevel = 0;
    public NewLevelBtn currBtn;
    public NewLevelBtn lastBtn;
    public GameObject guaObj;

    /// <summary>
    /// Resolved once when the component is constructed, so the top page must already be registered
    /// with UIManager by then.
    /// </summary>
    private TopUI topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
    public UIButton startBtn;
    /// <summary>
    /// place is the per-row offset used by chanceLevel and the O-key scroll. itemPadding is the
    /// per-button offset chanceLevel3 uses to compute its scroll.
    /// </summary>
    private int place = 280;
    private int itemPadding = 268;

    /// <summary>
    /// Pooled buttons, one per level in a season, created in initLevelUI and re-pointed at new
    /// level numbers by updateUI.
    /// </summary>
    public List<NewLevelBtn> levelList=new List<NewLevelBtn>();
    
    private int bindex=1;
    public int Bindex
    {
        get { return bindex; }
        set {
            // Values outside 1..bigMaxLevel are ignored, so left/right at either end leave the
            // season unchanged. Before Start sets bigMaxLevel, every assignment is ignored.
            if (value < 1 || value > bigMaxLevel) return;
            bindex = value;
            updateUI();
            // A season above 1 whose stored unlock flag is 0 shows the chapter-unlock page,
            // opening it only if UIManager does not have it yet, and shows a fixed "0/18" star
            // count. Otherwise any open unlock page is closed and the intro panel is shown again.
            if (bindex > 1 && ConfigManager.GetInstance().getBigLevel(bindex) == 0 && GameFacadeManager.isText == false)
            {                
                if (!UIManager.GetInstance().isExistPage(PageType.jiesuozhangjie))
                {
                    zj = UIManager.GetInstance().openUI(PageType.jiesuozhangjie) as JiesuoZhangjie;
                }
                if (zj.isOpen == false)
                {
                    zj.Refresh(null);
                }
                zj.UpdateContent();
                starL.text = "0/18";
            }
            else
            {
                if (zj != null)
                {
                    zj.Exit();
                    introduceObj.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="n"></param>
    public void resetIndex(int n)
    {
        // Sets the season directly, with no range check and no updateUI. Zero is ignored.
        if (n == 0)
        {
            return;
        }
        bindex = n;
    }
    public int lv = 1;
    void Update()
    {
        // Pins the page at the origin every frame and forwards back/escape handling. The O key
        // scrolls the list by one row.
        transform.localPosition = Vector3.zero;
        GameFacadeManager.Instance.backEscape();
        if (Input.GetKeyDown(KeyCode.O))
        {
            scrollView.MoveRelative(new Vector3(0, place, 0));
        }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="L"></param>
    /// <returns></returns>
    private string getIntroducename(int L)
    {
        // Returns the rules text for a match type, or an empty string for any type not listed.
        switch (L)
        {
            case (int)LevelType.dixiao:
                return "Before the end of the time\ncrash the specific number of cars\n The score is based on the number of crashes";
            case (int)LevelType.sudu:
                return "driving the specific number of laps\nThe score is based on ranking";
            case (int)LevelType.shijian:
                return "Complete the number of specific laps within\nthe prescribed time";
            case (int)LevelType.junlakai:
                return "Try to collect more coins during\nthe countdown";
            case (int)LevelType.yishuibuzu:
                return "Do not fall to the last place during the countdown\nthe score is based on ranking";
            case (int)LevelType.dubulu:
                return "avoid the retrograde vehicle and complete in\nthe prescribed time";
            case (int)LevelType.junbucheng:
                return "Before the end of the time, complete the number of laps during the specific time\nthe score is based on the number of laps completion";
            default:
                break;
        }
        return string.Empty;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="lab"></param>
    /// <param name="type"></param>
    /// <param name="L"></param>
    /// <param name="star"></param>
    private void getStarName(UILabel lab, int type, int L, int star = 0)
    {
        // L is the config's star threshold and star is the star rank being described. For junlakai
        // or an unknown type, the label is left unchanged.
        switch (type)
        {
            case (int)LevelType.dixiao:
                lab.text = "Cras h" + L + " vehicles accumulatively ";
                break;
            case (int)LevelType.sudu:
                lab.text = "The " + star + " place";
                break;
            case (int)LevelType.shijian:
                lab.text = L + " seconds Finish";
                break;            
            case (int)LevelType.yishuibuzu:
                lab.text = "The " + star + " place";
                break;
            case (int)LevelType.dubulu:
                lab.text = "Finish in " + L + "seconds";
                break;
            case (int)LevelType.junbucheng:
                // Rank is inverted into laps: star 1 needs 3 laps, star 2 needs 2, star 3 needs 1.
                int c = 2;
                if (star == 1)
                {
                    c = 3;
                }
                if (star == 3)
                {
                    c = 1;
                }
                lab.text = "Finish" + c + "lap";
                break;
            default:
                break;
        }
    }
    private void getFinishLevel(int type, int r)
    {
        // Both arguments are ignored; the text is always the same.
        jiesuoL.text = "get one star to unlock";
    }   
    /// <summary>
    /// 更新三星描述
    /// </summary>
    private void UpdateStarL()
    {
        //这里没有判断解锁
        if (currBtn != null)
        {
            LevelConfig config = currBtn.levelC;
            // Coin matches show only one goal line, so the first two labels are hidden.
            if (config.matchtype == (int)LevelType.junlakai)
            {
                star1L.gameObject.SetActive(false);
                star2L.gameObject.SetActive(false);
                star3L.text = "finish three stars";
            }
            else
            {
                star1L.gameObject.SetActive(true);
                star2L.gameObject.SetActive(true);

                if (config.matchtype == (int)LevelType.sudu)
                {
                    // Labels are filled in descending rank. For a sudu level, star1L reads "The 3
                    // place" and star3L reads "The 1 place".
                    getStarName(star1L, (int)LevelType.sudu, config.star1num, 3);
                    getStarName(star2L, (int)LevelType.sudu, config.star2num, 2);
                    getStarName(star3L, (int)LevelType.sudu, config.star3num, 1);
                }
                else
                {
                    getStarName(star1L, config.matchtype, config.star1num, 3);
                    getStarName(star2L, config.matchtype, config.star2num, 2);
                    getStarName(star3L, config.matchtype, config.star3num, 1);
                }
            }
        }
    }
    protected override void Start()
    {
        UIEventListener.Get(leftBtn.gameObject).onClick = leftDown;
        UIEventListener.Get(rightBtn.gameObject).onClick = rightDown;
        UIEventListener.Get(startBtn.gameObject).onClick = startDown;
        
        PagesConfig pagecfg = ConfigManager.GetInstance().pagesConfig;
        PageConfig lCfg = pagecfg.GetCfg(PageType.level.ToString());
        // The number of comma-separated names is the number of seasons.
        levelnameArr = lCfg.peizhi.Split(',');
        bigMaxLevel = levelnameArr.Length;
        initLevelUI();
    }
    private void initLevelUI()
    {
        maxcount = ConfigManager.GetInstance().levelsConfig.GetCount();
        // Integer division gives levels per season. For example, 54 levels and 3 names give 18
        // buttons.
        pageNum = maxcount / bigMaxLevel;
        GameObject gameO = null;
        NewLevelBtn lBtn = null;
        for (int i = 0; i < pageNum; i++)
        {
            gameO = Instantiate(Resources.Load(ResourcePathDefine.ResourceUIPath + "zhangjie02")) as GameObject;
            gameO.name = "l" + i;
            gameO.transform.parent = guaObj.transform;
            gameO.transform.localScale = Vector3.one;
            lBtn = gameO.GetComponent<NewLevelBtn>();
            levelList.Add(lBtn);
        }
        // Picks the season and the selected button from progress once the pool exists.
        chanceLevel();
    }
    public void updateUI()
    {
        // For Bindex 2 and pageNum 18, this covers levels 19–36. endL is replaced by a
        // remainder-based bound only when it would pass maxcount.
        int startL = (Bindex - 1) * pageNum + 1;
        int endL = Bindex * pageNum;
        endL = (endL <= maxcount) ? endL : ((Bindex - 1) * pageNum + maxcount % pageNum);

        refreshStar(startL, endL); 
        
        int j = 0;
        int i = 0;
        zhangName.text = "season " + bindex;
        levelName.text = levelnameArr[bindex - 1];
        int index = startL;
        // Walks the level range, assigning one pooled button per level in order and hiding every
        // ring. The ring on currBtn is then restored.
        for ( i = 0; index <= endL; i++)
        {
            levelList[j].gameObject.SetActive(true);
            levelList[j].updateBtnState(index);
            levelList[j].quan.SetActive(false);
            j++;
            index++;
        }
        if (currBtn != null)
        {
            currBtn.quan.SetActive(true);
        }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="startL"></param>
    /// <param name="endL"></param>
    private void refreshStar(int startL, int endL)
    {
        // The denominator is three stars per level in the season. chuangguanL shows the total
        // stars across all levels.
        int alltopstarNum = pageNum * 3;//3颗星*页面数量
        int star = ConfigManager.GetInstance().getLeijiZhangStar(startL, endL);

        starL.text = star + "/" + alltopstarNum;

        chuangguanL.text = ConfigManager.GetInstance().getLeijiStar().ToString();
        refreshLevelJieshao();
    }
    public void refreshLevelJieshao()
    {
        if (currBtn != null)
        {
            // Works only when the selection changed since the last run, so repeated calls for the
            // same button do nothing.
            if (lastBtn == null || lastBtn != currBtn)
            {
                // r defaults a finishStar of 0 to 1, but getFinishLevel does not use it.
                int r = currBtn.levelC.finishStar == 0 ? 1 : currBtn.levelC.finishStar;
                getFinishLevel(currBtn.levelC.matchtype, r);
                UpdateStarL();
                lastBtn = currBtn;
                // Slides the intro panel to x=1000 over 0.3 s. 0.6 s later, fuckjieshao slides it
                // back with the new text.
                TweenPosition pos = TweenPosition.Begin(introduceObj, 0.3f, new Vector3(1000, 0, 0));
                pos.PlayForward();
                Invoke("fuckjieshao", 0.6f);
            }
        }
    }

    private void fuckjieshao()
    {
        // Checks currBtn again because the selection may have been cleared during the 0.6 s delay.
        if (currBtn != null)
        {
            TweenPosition pos = TweenPosition.Begin(introduceObj, 0.3f, new Vector3(0, 0, 0));
            pos.PlayForward();

            introduce1L.text = currBtn.levelC.name;
            introduce2L.text = getIntroducename(currBtn.levelC.matchtype);
        }
    }
    public override void Refresh(object refreshData)
    {
        // Opening the page hides the in-match top UI and sets the shop caption after 0.1 s via
        // ddd. It re-selects and scrolls to the next level, and hides the mask.
        GameFacadeManager.Instance.isYellow = true;
        isOpen = true;
        this.gameObject.SetActive(true);
        topUI.closeInMatch();
        Invoke("ddd", 0.1f);
        chanceLevel3();

        UIManager.GetInstance().maskUI.gameObject.SetActive(false);

        // When IsCloseYinxiao is set, the AudioSource on the object named "Camera" is disabled, if
        // both exist.
        if (GameFacadeManager.Instance.IsCloseYinxiao){
            GameObject caraObj = GameObject.Find("Camera");
            if (caraObj != null)
            {
                AudioSource  audios = caraObj.GetComponent<AudioSource>();
                if (audios != null)
                {
                    audios.enabled = false;
                }
            }
        }
        
    }
    private void ddd()
    {
        topUI.shopSp.gameObject.SetActive(true);
        topUI.shopL.text = "pushover race";
    }
    public override void Exit()
    {
        base.Exit();
        // Restores the mask depth, reopens the top UI's in-match part and closes the
        // chapter-unlock page if one was opened.
        UIManager.GetInstance().setMaskDepth(23);
        topUI.openInMatch();
        if (zj != null)
        {
            zj.Exit();
        }
    }
    public void chanceSp(GameObject s)
    {
        // Keeps a single ring visible: the previous one is hidden before the new one is shown.
        if (currSp != null)
        {
            currSp.SetActive(false);
        }
        currSp = s;
        currSp.SetActive(true);
    }
    /// <summary>
    /// 跳转mind的某一章节
    /// </summary>
    public void chanceLevel()
    {
        // Targets the first unfinished level. A FinishLevel of -1 would give 0, which is raised to
        // 1.
        int finish = ConfigManager.GetInstance().FinishLevel + 1;
        if (finish == 0)
        {
            finish = 1;
        }
        // Ceiling division picks the season. With pageNum 18, level 19 gives 19/18+1 = 2 and level
        // 36 gives 36/18 = 2. The setter runs updateUI, so the buttons already hold that season's
        // levels when searched below.
        Bindex = (finish % pageNum) == 0 ? (finish / pageNum) : (finish / pageNum + 1);
        int index = 0;
        for (int i = 0; i < levelList.Count; i++)
        {
            if (levelList[i].lev == finish)
            {
                index = i;
                currBtn = levelList[i];
                // The ring is shown 0.5 s later by ww rather than immediately.
                Invoke("ww", 0.5f);
                break;
            }
        }
        // Offsets the grid by (index-1)*place once the target is past the second button. Index 4
        // gives 3*280 = 840.
        if (index > 1)
        {
            index--;
            index *= place;
            gridObj.transform.localPosition = new Vector3(0, index, 0);
        }
        refreshLevelJieshao();
    }
    private void ww()
    {
        currBtn.quan.SetActive(true);
        refreshLevelJieshao();
    }
    public void startDown(GameObject go)
    {
        // Coin matches (junlakai) need a ticket or 300 money. With no ticket and under 300 money,
        // the gold page opens and the match does not start.
        TaskManager.Instance.resetTaskExecIdel();
        if (currBtn != null)
        {
            #region 门票和钱
            if (currBtn.levelC.matchtype == (int)LevelType.junlakai)
            {
                if (ConfigManager.GetInstance().Ticket == 0)
                {
                    if (ConfigManager.GetInstance().Money < 300)
                    {
                        UIManager.GetInstance().openUI(PageType.gold);
                        return;
                    }
                    else
                    {
                        ConfigManager.GetInstance().Money = -300;
                    }
                }
                // The ticket count is set to 0 whether or not a ticket was held.
                ConfigManager.GetInstance().Ticket = 0;
            }
            #endregion
            Debug.Log("currBtn.lev  " + currBtn.lev + "  " + ConfigManager.GetInstance().CurrLevel);
            // Stores the chosen level, marks the match as non-PVP and hands control to the
            // readyMatch state.
            ConfigManager.GetInstance().CurrLevel = currBtn.lev;
            GameFacadeManager.isPVP = false;
            GameFacadeManager.Instance.nextPage(GameState.readyMatch);
        }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="go"></param>
    public void rightDown(GameObject go)
    {
        // The setter ignores out-of-range seasons, but chanceLevel3 still re-selects and scrolls.
        Bindex++;
        chanceLevel3();
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="go"></param>
    public void leftDown(GameObject go)
    {
        Bindex--;
        chanceLevel3();
    }
    public void chanceLevel3()
    {
        int finish = ConfigManager.GetInstance().FinishLevel + 1;
        int showfinish = finish;
        // Computes pageNum lazily in case this runs, via Refresh, before Start has built the
        // config values.
        if (pageNum == 0)
        {
            maxcount = ConfigManager.GetInstance().levelsConfig.GetCount();
            if (bigMaxLevel == 0)
            {
                PagesConfig pagecfg = ConfigManager.GetInstance().pagesConfig;
                PageConfig lCfg = pagecfg.GetCfg(PageType.level.ToString());
                levelnameArr = lCfg.peizhi.Split(',');
                bigMaxLevel = levelnameArr.Length;
            }
            pageNum = maxcount / levelnameArr.Length;
        }
        int posInPage = finish % pageNum;

        int startL = (Bindex - 1) * pageNum + 1;
        int endL = Bindex * pageNum;
        // If the shown season is already fully finished, its last level is targeted instead. With
        // pageNum 18 and FinishLevel 20, season 1 targets level 18.
        if (ConfigManager.GetInstance().FinishLevel >= endL)
        {
            showfinish = endL;
        }

        if (currBtn != null)
        {
            currBtn.quan.SetActive(false);
        }
        int idex = -1;
        // If the target level lies in another season, no button matches: idex stays -1 and currBtn
        // keeps its old button, whose ring was just hidden.
        for (int i = 0; i < levelList.Count; i++)
        {
            if (levelList[i].lev == showfinish)
            {
                idex = i;
                currBtn = levelList[i];
                Invoke("ww", 0.5f);
                break;
            }
        }
        // The scroll is relative, not absolute. For example, idex 4 with posInPage 5 gives 4*268 -
        // 3*268 = 268. The first button uses 176 and the last uses 1067. Note that posInPage comes
        // from finish, not showfinish, and a posInPage of 0 means no scroll.
        int move = (idex) * itemPadding;
        if (idex == 0)
        {
            move = 240-64;
        }
        if (idex == (pageNum - 1))
        {
            move = 1067;
        }
        if (posInPage >= 3)
        {
            move -= (posInPage - 2) * (itemPadding);
        }
        if (posInPage == 0)
        {
            move = 0;
        }
        scrollView.MoveRelative(new Vector3(0, move, 0));
        refreshLevelJieshao();
    }
}
