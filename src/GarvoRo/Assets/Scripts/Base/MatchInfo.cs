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

    // the player's item use: PvP spends the race's pvpskill items, other races CurrItem1-3
    public static void PerformSkill(SkillType t)
    {
        MatchControllderBase m = MatchControllderBase.instance;
        ConfigManager cm = ConfigManager.GetInstance();
        GameFacadeManager gm = GameFacadeManager.Instance;
        bool pvp = MatchManager.matchType == MatchType.JINJI_MATCH;
        Car to = m.mycar;
        if (t == SkillType.SpeedUp)
        {
            if ((pvp ? gm.pvpskill1 : cm.CurrItem1) <= 0) return;
            if (pvp) gm.pvpskill1--; else cm.CurrItem1 = -1;
        }
        else if (t == SkillType.Shield)
        {
            if ((pvp ? gm.pvpskill2 : cm.CurrItem2) <= 0) return;
            if (pvp) gm.pvpskill2--; else cm.CurrItem2 = -1;
        }
        else
        {
            if ((pvp ? gm.pvpskill3 : cm.CurrItem3) <= 0) return;
            if (pvp) gm.pvpskill3--; else cm.CurrItem3 = -1;
            // the lightning strikes the leading car still racing
            to = null;
            foreach (Car c in MatchManager.Instance.cars)
            {
                if (c != m.mycar && c.gameObject.activeSelf && (to == null || c.lapPos > to.lapPos))
                {
                    to = c;
                }
            }
        }
        SkillManager.createSkill(t, null, to);
        if (m.matchUI != null)
        {
            m.matchUI.resetItem();
        }
    }
}
