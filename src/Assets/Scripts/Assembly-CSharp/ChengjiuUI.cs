using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Achievement panel with a daily tab and a history tab. It builds one item per config entry of
/// each type and keeps both lists sorted and laid out.
/// </summary>
public class ChengjiuUI : UIBase
{
	public UIButton dayTab;

	public UIButton historyTab;

	public GameObject dayb1;

	public GameObject dayb2;

	public GameObject historyb1;

	public GameObject historyb2;

	public UILabel finishLab;

	public GameObject dayObj;

	public GameObject historyObj;

	private TopUI topUI;

	public GameObject p;

	public GameObject redDaySp;

	public GameObject redHistorySp;

	private int cindex;

	private int dayCount;

	private int historyCount;

	public UIScrollView scrollViewDayPan;

	public UIScrollView scrollViewHisPan;

	public int padding = -180;

	public List<ChengjiuItem> dayItemList = new List<ChengjiuItem>();

	public List<ChengjiuItem> historyItemList = new List<ChengjiuItem>();

	public int Cindex
	{
		get
		{
			return cindex;
		}
		set
		{
			// The body runs only when the value changes, so setting 1 while already on 1 does not
			// refresh the tabs or the finish label. Only 1 and 2 change what is shown.
			if (cindex != value)
			{
				cindex = value;
				if (cindex == 1)
				{
					historyObj.SetActive(false);
					historyb1.gameObject.SetActive(true);
					historyb2.gameObject.SetActive(false);
					dayObj.SetActive(true);
					dayb1.gameObject.SetActive(false);
					dayb2.gameObject.SetActive(true);
					updateFinishLab(1);
				}
				else if (cindex == 2)
				{
					historyObj.SetActive(true);
					historyb1.gameObject.SetActive(false);
					historyb2.gameObject.SetActive(true);
					dayObj.SetActive(false);
					dayb1.gameObject.SetActive(true);
					dayb2.gameObject.SetActive(false);
					updateFinishLab(2);
				}
			}
		}
	}

	private void Start()
	{
		UIEventListener.Get(dayTab.gameObject).onClick = dayTabDown;
		UIEventListener.Get(historyTab.gameObject).onClick = historyTabDown;
		initDayItems();
		initHistoryItems();
		// Every entry that is not dayType counts toward historyCount, including types other than
		// historyType.
		int count = ConfigManager.GetInstance().cjsConfig.cjs.Count;
		for (int i = 0; i < count; i++)
		{
			if (ConfigManager.GetInstance().cjsConfig.cjs[i].chengjiuType == (int)ChengjiuType.dayType)
			{
				dayCount++;
			}
			else
			{
				historyCount++;
			}
		}
		// Sort before updating, because updateDayItems places items by their list position.
		listSort(dayItemList);
		listSort(historyItemList);
		updateDayItems();
		updateHistoryItems();
		updateFinishLab(1);
	}

	public void updateRedSp()
	{
		ConfigManager.GetInstance().isDayRedSp();
		ConfigManager.GetInstance().isHistoryRedSp();
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		if (topUI == null)
		{
			topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
		}
		topUI.closeNoAddPane();
		UIManager.GetInstance().maskUI.gameObject.SetActive(true);
		isOpen = true;
		updateDayItems();
		updateHistoryItems();
		Cindex = 1;
		updateRedSp();
	}

	private void updateFinishLab(int n)
	{
		if (n == 1)
		{
			finishLab.text = ConfigManager.finishDayDict.Count + "/" + dayCount;
		}
		else
		{
			finishLab.text = ConfigManager.finishHistoryDict.Count + "/" + historyCount;
		}
	}

	private void initDayItems()
	{
		int count = ConfigManager.GetInstance().cjsConfig.GetCount();
		GameObject itemObj = null;
		ChengjiuItem chengjiuItem = null;
		for (int i = 0; i < count; i++)
		{
			if (ConfigManager.GetInstance().cjsConfig.cjs[i].chengjiuType == (int)ChengjiuType.dayType)
			{
				// The name carries the config index i, so item names stay unique across both
				// lists. This position is overwritten by updateDayItems.
				itemObj = UnityEngine.Object.Instantiate(Resources.Load(ResourcePathDefine.ResourceUIPath + "chengjiubeijing")) as GameObject;
				itemObj.name = "chengjiubeijing" + i;
				itemObj.transform.parent = dayObj.transform;
				itemObj.transform.localPosition = new Vector3(-265f, 98f, 0f);
				itemObj.transform.localScale = Vector3.one;
				chengjiuItem = itemObj.GetComponent<ChengjiuItem>();
				dayItemList.Add(chengjiuItem);
				chengjiuItem.cj = ConfigManager.GetInstance().cjsConfig.cjs[i];
				setSortFiled(chengjiuItem, ChengjiuType.dayType, i);
			}
		}
	}

	private void initHistoryItems()
	{
		int count = ConfigManager.GetInstance().cjsConfig.GetCount();
		GameObject itemObj = null;
		ChengjiuItem chengjiuItem = null;
		for (int i = 0; i < count; i++)
		{
			if (ConfigManager.GetInstance().cjsConfig.cjs[i].chengjiuType == (int)ChengjiuType.historyType)
			{
				itemObj = UnityEngine.Object.Instantiate(Resources.Load(ResourcePathDefine.ResourceUIPath + "chengjiubeijing")) as GameObject;
				itemObj.name = "chengjiubeijing" + i;
				itemObj.transform.parent = historyObj.transform;
				itemObj.transform.localScale = Vector3.one;
				itemObj.transform.localPosition = Vector3.zero;
				chengjiuItem = itemObj.GetComponent<ChengjiuItem>();
				historyItemList.Add(chengjiuItem);
				chengjiuItem.cj = ConfigManager.GetInstance().cjsConfig.cjs[i];
				setSortFiled(chengjiuItem, ChengjiuType.historyType, i);
			}
		}
	}

	private bool updateDayItems()
	{
		bool result = false;
		ChengjiuItem chengjiuItem = null;
		CjConfig c = null;
		Chengjiu value = null;
		Vector3 position = Vector3.zero;
		for (int i = 0; i < dayItemList.Count; i++)
		{
			chengjiuItem = dayItemList[i];
			// Items stack downward by list index. With padding -180, index 2 sits at y = -360.
			position.y = padding * i;
			chengjiuItem.transform.localPosition = position;
			c = chengjiuItem.cj;
			value = null;
			// An entry missing from finishDayDict keeps whatever isFinish and isLinqu the config
			// object already holds.
			if (ConfigManager.finishDayDict.ContainsKey(c.ID))
			{
				value = ConfigManager.finishDayDict[c.ID];
				c.isFinish = value.isFinish;
				c.isLinqu = value.isLinqu;
			}
			chengjiuItem.coinL.text = c.jiangliNum1.ToString();
			if (c.isFinish)
			{
				chengjiuItem.cj = c;
				if (c.endcontent == null || c.endcontent == string.Empty)
				{
					chengjiuItem.conditionL.text = c.content;
				}
				else
				{
					chengjiuItem.conditionL.text = c.content + c.conditionNum + c.endcontent;
				}
				if (c.isLinqu)
				{
					chengjiuItem.linquCj();
				}
				else
				{
					// Reports a finished but unclaimed item, which makes dayTabDown reset the
					// scroll position.
					result = true;
					chengjiuItem.openCj();
				}
			}
			else
			{
				chengjiuItem.nofinishCj();
				if (c.endcontent == null || c.endcontent == string.Empty)
				{
					chengjiuItem.conditionL.text = c.content;
				}
				else
				{
					chengjiuItem.conditionL.text = c.content + c.conditionNum + c.endcontent;
				}
			}
			// The sort key is rebuilt with the current list index, not the config index, so the
			// existing order is the tiebreak.
			setSortFiled(chengjiuItem, ChengjiuType.dayType, i);
		}
		return result;
	}

	private bool updateHistoryItems()
	{
		bool result = false;
		ChengjiuItem chengjiuItem = null;
		CjConfig c = null;
		Chengjiu value = null;
		Vector3 position = Vector3.zero;
		for (int i = 0; i < historyItemList.Count; i++)
		{
			chengjiuItem = historyItemList[i];
			position.y = padding * i;
			chengjiuItem.transform.localPosition = position;
			c = chengjiuItem.cj;
			value = null;
			if (ConfigManager.finishHistoryDict.ContainsKey(c.ID))
			{
				value = ConfigManager.finishHistoryDict[c.ID];
				c.isFinish = value.isFinish;
				c.isLinqu = value.isLinqu;
			}
			int currFinishedNum = ConfigManager.GetInstance().getCurrFinishedNum(c.chengjiuType, c.conditionType);
			chengjiuItem.coinL.text = c.jiangliNum1.ToString();
			if (c.isFinish)
			{
				chengjiuItem.cj = c;
				if (c.endcontent == null || c.endcontent == string.Empty)
				{
					chengjiuItem.conditionL.text = c.content;
				}
				else
				{
					chengjiuItem.conditionL.text = c.content + c.conditionNum + c.endcontent;
				}
				if (c.isLinqu)
				{
					chengjiuItem.linquCj();
				}
				else
				{
					chengjiuItem.openCj();
					result = true;
					chengjiuItem.linquBtn.gameObject.SetActive(true);
				}
			}
			else
			{
				chengjiuItem.nofinishCj();
				if (c.endcontent == null || c.endcontent == string.Empty)
				{
					chengjiuItem.conditionL.text = c.content;
				}
				else
				{
					chengjiuItem.conditionL.text = c.content + c.conditionNum + c.endcontent;
				}
			}
			setSortFiled(chengjiuItem, ChengjiuType.historyType, i);
		}
		return result;
	}

	private void dayTabDown(GameObject go)
	{
		if (updateDayItems())
		{
			scrollViewDayPan.SetDragAmount(0f, 0f, false);
		}
		listSort(dayItemList);
		Cindex = 1;
	}

	private void historyTabDown(GameObject go)
	{
		if (updateHistoryItems())
		{
			scrollViewHisPan.SetDragAmount(0f, 0f, false);
		}
		listSort(historyItemList);
		Cindex = 2;
	}

	public override void Exit()
	{
		base.Exit();
		scrollViewDayPan.SetDragAmount(0f, 0f, false);
		scrollViewHisPan.SetDragAmount(0f, 0f, false);
		updateDayItems();
		updateHistoryItems();
		listSort(dayItemList);
		listSort(historyItemList);
		UIManager.GetInstance().maskUI.gameObject.SetActive(false);
		if (topUI == null)
		{
			topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
		}
		topUI.openNoAddPane();
	}

	/// <summary>
	/// Re-sorts and re-lays out both lists every frame, so finish-state changes show without
	/// reopening the panel.
	/// </summary>
	private void Update()
	{
		listSort(dayItemList);
		listSort(historyItemList);
		updateDayItems();
		updateHistoryItems();
		GameFacadeManager.Instance.backEscape();
	}

	/// <summary>
	/// Orders by the key's leading digit first. "0" is finished and unclaimed, "1" is not in the
	/// finish dictionary, and "2" is claimed. Shorter keys come first within a digit, so "0_9"
	/// comes before "0_10", and full string comparison settles the rest. Every lingQu must be
	/// non-empty, or Substring(0, 1) throws.
	/// </summary>
	public static void listSort(List<ChengjiuItem> list)
	{
		if (list != null)
		{
			list.Sort((ChengjiuItem A, ChengjiuItem B) => {
                int num = string.Compare(A.lingQu.Substring(0, 1), B.lingQu.Substring(0, 1));
                if (num == 0)
                {
                    num = A.lingQu.Length - B.lingQu.Length;
                    if (num == 0)
                    {
                        num = string.Compare(A.lingQu, B.lingQu);
                    }
                }
                return num;
            });
		}
	}

	/// <summary>
	/// Writes the sort key "&lt;state&gt;_&lt;index&gt;" read by listSort. A dictionary entry with
	/// isLinqu gives state 2, any other entry gives 0, and no entry gives 1.
	/// </summary>
	private void setSortFiled(ChengjiuItem itemC, ChengjiuType type, int index)
	{
		Dictionary<int, Chengjiu> dictionary = null;
		if (type == ChengjiuType.dayType)
		{
			dictionary = ConfigManager.finishDayDict;
		}
		else
		{
			dictionary = ConfigManager.finishHistoryDict;
		}
		if (dictionary.ContainsKey(itemC.cj.ID))
		{
			if (dictionary[itemC.cj.ID].isLinqu)
			{
				itemC.lingQu = "2_" + index;
			}
			else
			{
				itemC.lingQu = "0_" + index;
			}
		}
		else
		{
			itemC.lingQu = "1_" + index;
		}
	}
}
