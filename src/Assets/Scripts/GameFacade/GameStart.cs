using UnityEngine;

public class GameStart : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        GameFacadeManager.Instance.stateList.Add(GameState.Login);
        GameFacadeManager.Instance.connetPlayer();
        GameFacadeManager.Instance.nextPage(GameState.CarPort);
    }
}
