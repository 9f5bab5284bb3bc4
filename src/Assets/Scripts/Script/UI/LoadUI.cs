/*
 * Runs a loading screen. Update spins the jiazai sprite by k degrees around z every frame. Refresh
 * picks a random tip for contentL and shows the shared mask at depth 120.
 */
using UnityEngine;

public class LoadUI : UIBase {
    public UILabel contentL;
    /// <summary>
    /// The turn is applied per frame and not scaled by deltaTime, so the spin speed depends on the
    /// frame rate.
    /// </summary>
    public int k = -3;
    public UISprite jiazai;
    void Update()
    {
        jiazai.transform.Rotate(new Vector3(0, 0, k));
    }

    public void setContentL()
    {
        // Random.Range with int arguments leaves out the maximum, so m runs from 1 to 19 and every
        // case can be reached. Some tips appear in two cases (3 and 5, 4 and 13, 7 and 15, 12 and
        // 19), so each of those shows twice as often as the others.
        int m =Random.Range(1,20);
        string str = "obtain achievemnet after using tech in a game";
        switch (m)
        {
            case 1:
                str = "obtain achievemnet after using tech in a game";
                break;
            case 2:
                str = "use nitrogen can speed up and exceed opponents instantly in the race";
                break;
            case 3:
                str = "I wish to buy a Bugatti when I become handsome millionaire!";
                break;
            case 4:
                str = "Strengthening the car can improve the performance of it";
                break;
            case 5:
                str = "I wish to buy a Bugatti when I become handsome millionaire!";
                break;
            case 6:
                str = "A large amount of coins can be obtained in the golden race";
                break;
            case 7:
                str = "Use shields to prevent the damage";
                break;
            case 8:
                str = "you can attack the opponent and slow it down by launching a missile";
                break;
            case 9:
                str = "receive the reward after you complete the last mission of each season ";
                break;
            case 10:
                str = "get a lot of bonus after logging in 7 days";
                break;
            case 11:
                str = "receive the rewarded after get first time three stars of each mission";
                break;
            case 12:
                str = "Different race mode has different race experience";
                break;
            case 13:
                str = "Strengthening the car can improve the performance of it";
                break;
            case 14:
                str = "Car collision, challenge the limit, more props, more exciting";
                break;
            case 15:
                str = "Use shields to prevent the damage";
                break;
            case 16:
                str = "The engine roared and the passion was released";
                break;
            case 17:
                str = "The beauty on the other side looks at me, like me or the car";
                break;
            case 18:
                str = "A variety of 3D scenes, to bring you the spirit of the speed and furious";
                break;
            case 19:
                str = "Different race mode has different race experience";
                break;
        }
        contentL.text = str;
    }

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
        // The tip is chosen again on every Refresh, so each time the screen opens it can show a
        // different line.
        setContentL();
        UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        UIManager.GetInstance().setMaskDepth(120);
    }
}
