/*
 * Manages the magnet effect for the player's car, and stays active only in gold matches. Update
 * looks up the car lazily from MatchControllderBase and counts its magnetTime down, stopping at
 * zero. Pickups call addTime to extend the effect.
 */
using UnityEngine;

public class MagnetManager : MonoBehaviour
{
    Car mycar;
	void Start () {
        if (MatchManager.matchType == MatchType.GOLD_MATCH)
        {
            this.transform.gameObject.SetActive(true);
        }else{
            this.transform.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        

	    // The car is fetched here and not in Start, because the match controller or its car may
	    // not exist yet when Start runs.
	    if(mycar == null && MatchControllderBase.instance !=null){
            mycar = MatchControllderBase.instance.mycar;
        }
        if (mycar != null)
        {
            if (mycar.magnetTime > 0)
            {
                mycar.magnetTime -= Time.deltaTime;
                if (mycar.magnetTime <= 0)
                {
                    mycar.magnetTime = 0;
                }
            }            
        }
    }

    public void addTime(float time)
    {
        if (mycar == null)
        {
            mycar = MatchControllderBase.instance.mycar;
        }
        if (mycar != null)
        {
            mycar.magnetTime += time;
        }
    }


	/// <summary>
	/// Adds the car's own magnetDurationTime, so pickups stack. Example: 2.5 seconds left plus a
	/// duration of 5 gives 7.5.
	/// </summary>
	public void addTime(){
		if (mycar == null)
		{
			mycar = MatchControllderBase.instance.mycar;
		}
		if (mycar != null)
		{
			addTime(mycar.magnetDurationTime);
		}
	}



}
