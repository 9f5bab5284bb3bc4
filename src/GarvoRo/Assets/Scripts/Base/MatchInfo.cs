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

    // the player's item use: spends CurrItem1-3 (sprint, shield, lightning) and does the effect (false: none left)
    public static bool PerformSkill(SkillType t)
    {
        MatchControllderBase m = MatchControllderBase.instance;
        ConfigManager cm = ConfigManager.GetInstance();
        Car to = m.mycar;
        if (t == SkillType.SpeedUp)
        {
            if (cm.CurrItem1 <= 0) return false;
            cm.CurrItem1 = -1;
        }
        else if (t == SkillType.Shield)
        {
            if (cm.CurrItem2 <= 0) return false;
            cm.CurrItem2 = -1;
        }
        else
        {
            if (cm.CurrItem3 <= 0) return false;
            cm.CurrItem3 = -1;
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
        return true;
    }
}
