using UnityEngine;

// in the boot scene ("login"): keeps the GameFacade object across scenes and sets the game going to the garage
public class GameStart : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(GameFacadeManager.Instance.gameObject);
        if (GameFacadeManager.Instance.stateList.Count == 0)
        {
            GameFacadeManager.Instance.stateList.Add(GameState.Login);
        }
        GameFacadeManager.Instance.connetPlayer();
        GameFacadeManager.Instance.nextPage(GameState.CarPort);
    }
}
