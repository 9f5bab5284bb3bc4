public static class MatchInfo
{
    // cars still racing
    public static int PlayerCount
    {
        get
        {
            int n = 0;
            foreach (Car c in MatchManager.Instance.cars)
            {
                if (c.gameObject.activeSelf)
                {
                    n++;
                }
            }
            return n;
        }
    }

    // the race's items 1-3 (sprint, shield, lightning): pvpskill1-3 in a PvP race, else CurrItem1-3
    public static int ItemNum(int n)
    {
        GameFacadeManager g = GameFacadeManager.Instance;
        ConfigManager cm = ConfigManager.GetInstance();
        if (GameFacadeManager.isPVP)
        {
            return n == 1 ? g.pvpskill1 : (n == 2 ? g.pvpskill2 : g.pvpskill3);
        }
        return n == 1 ? cm.CurrItem1 : (n == 2 ? cm.CurrItem2 : cm.CurrItem3);
    }

    static void useItem(int n)
    {
        GameFacadeManager g = GameFacadeManager.Instance;
        ConfigManager cm = ConfigManager.GetInstance();
        if (GameFacadeManager.isPVP && n == 1) g.pvpskill1--;
        else if (GameFacadeManager.isPVP && n == 2) g.pvpskill2--;
        else if (GameFacadeManager.isPVP) g.pvpskill3--;
        else if (n == 1) cm.CurrItem1 = -1;
        else if (n == 2) cm.CurrItem2 = -1;
        else cm.CurrItem3 = -1;
    }

    // the player's item use: spends one of the race's items and does the effect (false: none left)
    public static bool PerformSkill(SkillType t)
    {
        MatchControllderBase m = MatchControllderBase.instance;
        Car to = m.mycar;
        if (ItemNum((int)t) <= 0) return false;
        if (t == SkillType.Thunder)
        {
            // the lightning strikes the leading car still racing
            to = null;
            foreach (Car c in MatchManager.Instance.cars)
            {
                if (c != m.mycar && c.gameObject.activeSelf && (to == null || c.lapPos > to.lapPos))
                {
                    to = c;
                }
            }
            if (to == null) return true; // no car to strike: the item is kept
        }
        useItem((int)t);
        SkillManager.createSkill(t, null, to);
        if (m.matchUI != null)
        {
            m.matchUI.resetItem();
        }
        return true;
    }
}
