/*
 * A level-select button that shows one level's background, mode name, title, lock state, earned
 * stars and selection ring. The owning NewLevelUI assigns it a level through updateBtnState(int),
 * which reads that level's config and then refreshes lock, stars and ring in that order. A click
 * makes it the page's currBtn: the ring (quan) moves to it through chanceSp and the intro panel
 * refreshes. The start button is shown only when the level is unlocked or GameFacadeManager.isText
 * is set. When ui is not assigned, it is looked up from UIManager the first time it is needed.
 */
using UnityEngine;

public class NewLevelBtn : MonoBehaviour
{
    public int lev;
    public NewLevelUI ui;
    public UIButton btn;
    public UILabel levelName;
    public UILabel lockname;
    public GameObject quan;
    public UISprite bg;
    public LevelConfig levelC;
    private int bigLevel;
    /// <summary>
    /// Locking shows the lock and hides all three stars. Because updateBtnState calls currStar
    /// after currLock, those stars are then set again from the saved star count.
    /// </summary>
    public bool IsLock
    {
        get { return isLock; }
        set {
            isLock = value;
            // With GameFacadeManager.isText set, the else branch runs even for a locked level, so
            // no lock icon is shown.
            if (isLock && GameFacadeManager.isText == false)
            {
                lockObj.SetActive(true);
                jiesuoObj.SetActive(true);
                for (int i = 0; i < 3; i++)
                {
                    starArr[i].SetActive(false);
                }
                
            }
            else
            {
                lockObj.SetActive(false);
                jiesuoObj.SetActive(true);
            }
        }
    }
    private bool isLock;
    public GameObject[] starArr;
    public GameObject lockObj;
    public GameObject jiesuoObj;
    void Start()
    {
        // Clicks go to myBtnDown. The ring stays hidden until this button is selected.
        UIEventListener.Get(btn.gameObject).onClick = myBtnDown;
        quan.gameObject.SetActive(false);
    }
    /// <summary>
    /// 是否已解锁冒险事变
    /// </summary>
    /// <returns></returns>
    private bool isJiesuoBiglevel()
    {
        // Falls back to the level page registered with UIManager when no NewLevelUI was assigned
        // in the inspector.
        if (ui == null)
        {
            ui = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
        }
        if (ui)
        {
            bigLevel = ui.Bindex;
            int jiesuo = ConfigManager.GetInstance().getBigLevel(bigLevel);

            // Only a stored value of exactly 1 counts as unlocked. Any other value, or a missing
            // page, returns false.
            if (jiesuo == 1)
            {
                return true;
            }
        }
        return false;
    }
    private string getLockname()
    {
        // Maps the level's matchtype to the mode caption. Any type not listed gives an empty
        // string.
        switch (levelC.matchtype)
        {
            case (int)LevelType.dixiao:
                return "versus mode";
            case (int)LevelType.sudu:
                return "classic mode";
            case (int)LevelType.shijian:
                return "countdown race";
            case (int)LevelType.junlakai:
                return "bonus match";
            case (int)LevelType.yishuibuzu:
                return "knockout match";
            case (int)LevelType.dubulu:
                return "Retrograde race";
            case (int)LevelType.junbucheng:
                return "overtime race";
            default:
                break;
        }
        return string.Empty;
    }
    private void updateBtn()
    {
            ConfigManager mg = ConfigManager.GetInstance();
            // If the level has no config entry, nothing below runs, and the labels and sprite keep
            // whatever the previous level left.
            levelC = mg.levelsConfig.GetCfg(lev);
            if (levelC != null)
            {
                // A null or empty mapbg falls back to the "minimap_01" sprite.
                if (levelC.mapbg == null || levelC.mapbg == string.Empty)
                {
                    bg.spriteName = "minimap_01";
                }
                else
                {
                    bg.spriteName = levelC.mapbg;
                }
                lockname.text = getLockname();
                levelName.text = levelC.name;
                updateBtnState();
            }
    }
    /// <summary>
    /// Entry point the page uses when it reuses this pooled button for another level number.
    /// </summary>
    public void updateBtnState(int L)
    {
        lev = L;
        updateBtn();
    }
    public void myBtnDown(GameObject go)
    {
        // These two conditions are exact opposites, so only one of the two blocks runs per click.
        if (IsLock == false || GameFacadeManager.isText == true)
        {
            if (levelC != null)
            {                
                // Only an unlocked selection changes ConfigManager's current level. A locked one
                // is merely highlighted, with the start button hidden.
                ConfigManager.GetInstance().CurrLevel = lev;
                // Hides the ring on the previously selected button before this one becomes
                // currBtn. ui must already be set, which updateBtnState ensures.
                if (ui.currBtn != null)
                {
                    ui.currBtn.quan.SetActive(false);
                }
                ui.currBtn = this;
                ui.chanceSp(quan);

                ui.refreshLevelJieshao();
                ui.startBtn.gameObject.SetActive(true);
            }
        }
        if (IsLock == true && GameFacadeManager.isText == false)
        {
            if (ui.currBtn != null)
            {
                ui.currBtn.quan.SetActive(false);
            }
            ui.currBtn = this;
            ui.chanceSp(quan);

            ui.refreshLevelJieshao();
            ui.startBtn.gameObject.SetActive(false);
        }

    }
    private void currLevel()
    {
        // The ring goes to the button whose level equals the stored current level. The start
        // button is shown here only if that level is unlocked, and is never hidden here.
        if (ConfigManager.GetInstance().CurrLevel == lev)
        {
            if (ui == null)
            {
                ui = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
            }
            ui.chanceSp(quan);
            if (isLock == false)
                ui.startBtn.gameObject.SetActive(true);
        }
        else
        {
            quan.SetActive(false);
        }
    }
    private void currStar()
    {
        int star = ConfigManager.GetInstance().getPrefsLevelStar(lev);
        
        // Clears all three stars first, then lights the first `star` of them. For example, 2 saved
        // stars lights starArr[0] and starArr[1]. The value is expected to be 0–3.
        for (int i = 0; i < 3; i++)
        {            
            starArr[i].SetActive(false);
        }
        for (int j = 0; j < star; j++)
        {
            starArr[j].SetActive(true);
        }
    }
    private void currLock()
    {
        // Every level up to one past the last finished level is playable. With FinishLevel 4,
        // levels 1–5 are unlocked and level 6 is locked.
        if (lev <= (ConfigManager.GetInstance().FinishLevel + 1))
        {
            IsLock = false;
        }
        else
        {
            IsLock = true;
        }        
    }
    public void updateBtnState()
    {
        if (ui == null)
        {
            ui = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
            // bigLevel is refreshed only on this lazy lookup, not on later calls.
            bigLevel = ui.Bindex;
        }
        // Lock must come first because the IsLock setter hides the stars, which currStar then
        // restores. currLevel reads isLock to decide on the start button.
        currLock();       
        currStar();   
        currLevel();//当前关卡
    }
}
