/*
 * Base component for UI panels. Refresh moves the panel to its parent's origin, marks it open,
 * calls SetPos on each unit in uiUnits that has a KKUIGenerateUnit, activates those units and then
 * shows the panel. Exit hides the panel and the UIManager mask, while ExitDestroy destroys the
 * units and the panel.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{

	public GameObject[] uiUnits;
	/// <summary>
	/// Set by SetOptionData, but nothing in this class reads it.
	/// </summary>
	protected object OptionData = null;
	
	public bool isOpen = false;
	
	public UIBase ()
	{
	}
	
	public void InitUnitPos()
	{
		foreach(GameObject unit in uiUnits)
		{
			if(unit.GetComponent<KKUIGenerateUnit>())
			{
				unit.GetComponent<KKUIGenerateUnit>().SetPos();
			}
		}
	}

	protected virtual void Start(){

	}

	protected virtual void Update(){
	
	}

	public void SetOptionData(object obj)
	{
		OptionData = obj;
	}

	virtual public void Refresh(object refreshData)
	{
		transform.localPosition = Vector3.zero;
		isOpen = true;
		OnRefresh();
	}

	public virtual void Init()
	{
	}
	
	virtual public void Exit()
	{
		isOpen = false;
		OnExit();
		
		// ExitDestroy skips this step and leaves isOpen unchanged.
		UIManager.GetInstance().maskUI.gameObject.SetActive(false);
	}
	
	virtual public void ExitDestroy()
	{
		OnExit();
		
		foreach(GameObject unit in uiUnits)
		{
			Destroy(unit);
		}
		
		Destroy(gameObject);
	}
	
	protected void OnExit()
	{
		gameObject.SetActive(false);
	}

	protected void OnRefresh()
	{
		foreach(GameObject unit in uiUnits)
		{
			if(unit.GetComponent<KKUIGenerateUnit>())
			{
				unit.GetComponent<KKUIGenerateUnit>().SetPos();
				// Units without this component keep whatever active state they already have.
				if(!unit.activeSelf)
				{
					unit.SetActive(true);
				}
			}
		}
		
		gameObject.SetActive(true);
	}
	
	public virtual void exitAfter(){
		
	}
	
	public virtual void matchContinue(bool isBuySucceed){
	}
}
