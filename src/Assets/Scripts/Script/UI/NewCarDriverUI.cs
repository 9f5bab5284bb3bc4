/*
 * Offers a trial drive of a fixed car. Start loads that car's prefab from its config model, places
 * it under uiUnits[0] with a fixed pose and scale, adds CarRotate, and moves the whole hierarchy
 * to the UI layer. Confirm sets the car as testCarID and enters the Matching state. Close opens
 * the fail page.
 */
using UnityEngine;

public class NewCarDriverUI : PopBase {

    public UIButton confirmBtn;
    public UIButton closeBtn;

    GameObject go1;

    public UILabel carL;

    /// <summary>
    /// The car offered is always config id 9.
    /// </summary>
    int carId = 9;


	void Start () {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        UpdateCarInfo();

    }
   
    

    void UpdateCarInfo()
    {
        CarConfig p= ConfigManager.GetInstance().carsConfig.GetCfg((uint)carId);
        if (p != null)
        {

            // The prefab path is ResourceCarPrefabPath joined with the config's model name.
            go1 = (GameObject)GameObject.Instantiate(Resources.Load(ResourcePathDefine.ResourceCarPrefabPath + p.model));
            go1.layer = LayerMask.NameToLayer("UI");
            go1.transform.parent = uiUnits[0].transform;
            // Fixed local pose: the model is scaled by 100 and turned 153 degrees about y to face
            // the camera view of the panel.
            go1.transform.localPosition = new Vector3(0f, -74f, -400f);
            go1.transform.localEulerAngles = new Vector3(2.8f, 153, 0);
            go1.transform.localScale = new Vector3(100f, 100f, 100f);
            go1.AddComponent<CarRotate>();

            // Every transform in the model's hierarchy is put on the UI layer, so all child meshes
            // match the root.
            Transform[] go1AllTR = go1.GetComponentsInChildren<Transform>();
          
            Transform[] go1TR = null;
            for (int i = 0; i < go1AllTR.Length; i++)
            {
                go1AllTR[i].gameObject.layer = LayerMask.NameToLayer("UI");
                go1TR = go1AllTR[i].GetComponentsInChildren<Transform>();
                for (int j = 0; j < go1TR.Length; j++)
                {
                    go1TR[j].gameObject.layer = LayerMask.NameToLayer("UI");
                }

            }
        }

            carL.text =" Get "+ p.name+"!";
    }

    /// <summary>
    /// Turning down the trial leads to the fail page.
    /// </summary>
    public void closeDown(GameObject o){        
        Exit();
        UIManager.GetInstance().openUI(PageType.fail);
    }

    

    /// <summary>
    /// Unlike MatchJieshaoUI, which sets CarID, this fills testCarID. It also sets timeScale back
    /// to 1 and takes matchType from the current level before the game moves to Matching.
    /// </summary>
    public void confirmDown(GameObject o)
    {
        Exit();
		Time.timeScale = 1.0f;

        CarConfig p = ConfigManager.GetInstance().carsConfig.GetCfg((uint)carId);
        LevelConfig level = ConfigManager.GetInstance().levelsConfig.GetCfg(ConfigManager.GetInstance().CurrLevel);
        MatchManager.matchType = (MatchType)level.matchtype;        
        if (p != null)
        {
            EquipPart ep = new EquipPart();
            ep.testCarID = p.ID;
            Player.GetInstance().UserMod.equipParts = ep;
            GameFacadeManager.Instance.nextPage(GameState.Matching);
        }
    }
}
