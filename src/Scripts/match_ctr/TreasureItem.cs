/*
 * Displays one reward slot. setSp stores the reward's type, count and id, shows the count as "x"
 * plus the number, and picks a sprite by type. open and close show and hide the dangban overlay.
 */
using UnityEngine;

public class TreasureItem : MonoBehaviour
{
	public int itemType;
	public int Num;
	public float Rank;
    public UISprite dangban;
	public UISprite sp;

	public UILabel treasureNameLab;
	public string spname;
	public int ID;
	public string carname;

	void Start()
	{

	}

	void Update()
	{
		
	}

    public void open()
    {
        dangban.gameObject.SetActive(true);
    }

    public void close()
    {
        dangban.gameObject.SetActive(false);
    }

	public void setSp(int type, int num,int id)
	{
		ID = id;
		Num = num;
        treasureNameLab.text = "x" + num;
		itemType = type;

		// Types 0 to 3 use fixed sprites. Any type other than 0 to 4 keeps the previous sprite and
		// spname.
		switch (type)
		{
			case 0:
				spname = "ui_topuishopjb";
				sp.spriteName = "ui_topuishopjb";
				break;
			case 1:
				spname = "ui_quanchangtisu";
				sp.spriteName = "ui_quanchangtisu";
				break;
			case 2:
			    spname = "ui_fangyu";
				sp.spriteName = "ui_fangyu";
				break;
			case 3:
				spname = "ui_leidian";
				sp.spriteName = "ui_leidian";
				break;
			case 4:
				// For type 4, num is a car id, and the count label is replaced by the car's
				// carname.
				CarsConfig carCfg = ConfigManager.GetInstance().carsConfig;
				CarConfig cfg = carCfg.GetCfg((uint)num);
				spname = cfg.carlogo;
				sp.spriteName = cfg.carlogo;
				carname = cfg.name;
				treasureNameLab.text = cfg.carname;
				break;

		}

			
	}
}
