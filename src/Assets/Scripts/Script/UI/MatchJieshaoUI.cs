/*
 * Runs the match intro panel. Start reads the current level's config, sets the global
 * MatchManager.matchType from it and fills the mode name and description labels. The start button
 * puts the car selected in UICarPort into a new EquipPart and moves the game to the Matching
 * state. The close button hides the panel and refreshes the car port.
 */
using UnityEngine;

public class MatchJieshaoUI : MonoBehaviour {

    public UIButton skill1;
    public UIButton skill2;
    public UIButton skill3;
    public UIButton startBtn;
    public UIButton closeBtn;

    public UILabel bonu1;
    public UILabel bonu2;
    public UILabel bonu3;

    public UILabel nameL;
    public UILabel modelL;
    public UILabel jieshaoL;
    public GameObject gg;

	void Start () {

        CarConfig car = ConfigManager.GetInstance().carsConfig.GetCfg((uint)UICarPort.Instance.idx);
        LevelConfig level = ConfigManager.GetInstance().levelsConfig.GetCfg(ConfigManager.GetInstance().CurrLevel);
        // Stored globally; MagnetManager.Start, for example, reads it to decide whether the magnet
        // is active.
        MatchManager.matchType = (MatchType)level.matchtype;
      
        UIEventListener.Get(skill1.gameObject).onClick = s1Down;
        UIEventListener.Get(skill2.gameObject).onClick = s2Down;
        UIEventListener.Get(skill3.gameObject).onClick = s3Down;
        UIEventListener.Get(startBtn.gameObject).onClick = startDown;
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;

        nameL.text = "Nocturnal cruising";
        // For any other match type, modelL and jieshaoL keep the text they already had.
        if (MatchManager.matchType == MatchType.KILL_MATCH)
        {
            modelL.text = "versus mode";
            jieshaoL.text = "Exterminate a specified number of vehicles";
            
        }
        else if(MatchManager.matchType == MatchType.LAP_MATCH){            
            modelL.text = "classic mode";
            jieshaoL.text = "the top three are track winners";
            
        }else if(MatchManager.matchType == MatchType.TIME_MATCH){
            modelL.text = "knockdown mode ";
            jieshaoL.text = "Get the designated rankings to win";
            
        }

     
	}

	/// <summary>
	/// Replaces the player's equipParts with a new EquipPart that holds only the CarID. If no car
	/// config matches the selected index, nothing happens.
	/// </summary>
	private void loadLevel()
	{
		
		CarConfig car = ConfigManager.GetInstance().carsConfig.GetCfg((uint)UICarPort.Instance.idx);
		if (car != null)
		{
			EquipPart ep = new EquipPart();
			ep.CarID = car.ID;
			Player.GetInstance().UserMod.equipParts = ep;
            GameFacadeManager.Instance.nextPage(GameState.Matching);
		}
	}

    public void s1Down(GameObject go)
    {
    }

    public void s2Down(GameObject go)
    {
    }
    public void s3Down(GameObject go)
    {
    }
    public void startDown(GameObject go)
    {
        loadLevel();
    }

    /// <summary>
    /// Hides the panel and refreshes the car port with null data, so the car selection is shown
    /// again.
    /// </summary>
    public void closeDown(GameObject go)
    {
        this.gameObject.SetActive(false);
        UICarPort.Instance.Refresh(null);
    }
    
	
	void Update () {
	
	}
}
