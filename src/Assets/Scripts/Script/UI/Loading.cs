/*
 * Drives a loading popup: each frame it spins a sprite around the z axis and refreshes a tip label
 * from the index in GameFacadeManager.Instance.loadContentV. The first Loading to run Awake
 * becomes the static Instance. content maps indices 1 to 14 to fixed tip strings and falls back to
 * a default tip for any other value.
 */
using UnityEngine;

public class Loading : PopBase
{
    public UISprite obj;
	public UILabel contentL;
	public GameObject p;

    private static Loading mInstance;
    public static Loading Instance
    {
        get
        {
            return mInstance;
        }
    }

	void Update ()
	{
		// Rotates by a fixed 20 degrees per frame, so the spin speed follows the frame rate, not
		// elapsed time.
		obj.transform.Rotate (new Vector3(0,0,20));
	    // Re-reads the tip index every frame, so a change to loadContentV shows on the next frame
	    // while the popup is active.
	    open();
	}

    void Awake()
    {
        // Only the first instance is stored and a later Loading never replaces it; Instance stays
        // null until some Awake has run.
        if (mInstance == null)
        {
            mInstance = this;            
        }
    }

    public void open()
    {        
        content(GameFacadeManager.Instance.loadContentV);
    }

    public void close()
    {
        gameObject.SetActive(false);
    } 
    
    public void content(int n)
    {
        
        // With no label assigned the call does nothing.
        if (contentL != null)
        {
            // Default tip for any index outside 1 to 14, for example 0 or 15.
            string tips = "Strengthening the car can improve the performance of it";
            switch (n)
            {
                case 1:
                    tips = "use nitrogen can speed up and exceed opponents instantly in the race";
                    break;
                case 2:
                    tips = "purchase super value pack can get plentiful coins, props and s-class vehicles";
                    break;
                case 3:
                    tips = "you can attack the opponent and slow it down by launching a missile";
                    break;
                case 4:
                    tips = "you have to spend diamonds to get a chance to draw, and you can draw an S-class car if you are lucky enough";
                    break;
                case 5:
                    tips = "speed and furious,to the limit";
                    break;
                case 6:
                    tips = "A large amount of coins can be obtained in the golden race";
                    break;
                case 7:
                    tips = "Use shields to prevent the damage";
                    break;
                case 8:
                    tips = "Buy the top-level cars and enjoy the speed";
                    break;
                case 9:
                    tips = "receive the reward after you complete the last mission of each season";
                    break;
                case 10:
                    tips = "get a lot of bonus after logging in 7 days";
                    break;
                case 11:
                    tips = "receive the rewarded after get first time three stars of each mission";
                    break;
                case 12:
                    tips = "remember to get the reward after complete your daily tasks";
                    break;
                case 13:
                    tips = "welcome to see you in Extreme Furious Racing";
                    break;
				case 14:
					tips = "welcome to see you in Extreme Furious Racing";
					break;
            }
            contentL.text = tips;
        }
    }

	/// <summary>
	/// Scales uniformly on all three axes; with no argument each axis becomes 1.5.
	/// </summary>
	public void setLocalScale(float v = 1.5f)
	{
		transform.localScale =new Vector3(v,v,v);
	}
}
