// Stand-in for the ads/billing SDK bridge (not the SDK's code): no ad is ever shown and no order is ever paid.
using UnityEngine;

public class GameAdsManager : MonoBehaviour
{
	public static GameAdsManager Instance;

	public Transform goldTrans;
	public Transform blink;

	void Awake()
	{
		Instance = this;
	}

	// the SDK's switch for the game's own gift-pack pop-ups: on (its payment switch hazyControlStatus stays 0)
	void Start()
	{
		GameFacadeManager.Instance.isControlOpenLibao = true;
	}

	public void launchShowInterstitial()
	{
		Debug.Log("GameAdsManager: no ads here, no interstitial shown");
	}

	public void buttonEventReward(int n)
	{
		Debug.Log("GameAdsManager: no ads here, no reward video " + n + " shown");
	}

	// shows the payment wait tip, then answers unpaid as the game's own order handlers do
	public void linkOrder(Transform payLoading, string goName, string order)
	{
		Debug.Log("GameAdsManager: no billing here, order " + order + " for " + goName + " stays unpaid");
		GameFacadeManager.callAndroidPrefProcesss();
		Invoke("orderUnpaid", 1f);
	}

	void orderUnpaid()
	{
		GameFacadeManager.isOrderHit = false;
		GameFacadeManager.orderNotifyPrefProcesss();
		GameFacadeManager.Instance.openTipTxt("支付失败");
	}
}
