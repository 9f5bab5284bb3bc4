using UnityEngine;

// in the boot scene ("login"): keeps the GameFacade object across scenes and sets the game going to the garage;
// back in it after the first start, it first asks to exit (ExitUI): confirm quits, cancel, close or Escape go on
public class GameStart : MonoBehaviour
{
    ExitUI exitUI;

    void Start()
    {
        DontDestroyOnLoad(GameFacadeManager.Instance.gameObject);
        if (GameFacadeManager.Instance.stateList.Count == 0)
        {
            GameFacadeManager.Instance.stateList.Add(GameState.Login);
            goOn();
        }
        else
        {
            exitUI = UIManager.GetInstance().openUI(PageType.top_tip) as ExitUI;
        }
    }

    void Update()
    {
        if (exitUI == null)
        {
            return;
        }
        GameFacadeManager.Instance.backEscape();
        if (!exitUI.isOpen)
        {
            exitUI = null;
            goOn();
        }
    }

    void goOn()
    {
        GameFacadeManager.Instance.connetPlayer();
        GameFacadeManager.Instance.nextPage(GameState.CarPort);
    }
}
