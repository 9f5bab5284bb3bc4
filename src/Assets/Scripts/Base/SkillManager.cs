using UnityEngine;

public static class SkillManager
{
    public static void createSkill(SkillType t, AIDriver from, Car to)
    {
        if (to == null)
        {
            return;
        }
        if (t == SkillType.SpeedUp)
        {
            to.setRate(GameFacadeManager.speedAdd, GameFacadeManager.speedTime);
        }
        else if (t == SkillType.Shield)
        {
            to.setPower(5f);
        }
        else if (!to.isPower)
        {
            if (to.tag == "Player" && CarCamera.Instance != null)
            {
                CarCamera.Instance.bShakeByHit = true;
            }
            if (to is AIDriver && MatchControllderBase.instance is KillMatchController)
            {
                to.gameObject.SetActive(false);
            }
            else
            {
                to.setRate(0.5f, 3f);
            }
        }
    }
}
