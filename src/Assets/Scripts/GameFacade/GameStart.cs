using UnityEngine;

public class GameStart : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(GameObject.Find("UI Root"));
        GameFacadeManager.Instance.stateList.Add(GameState.Login);
        GameFacadeManager.Instance.connetPlayer();
        GameFacadeManager.Instance.nextPage(GameState.CarPort);
    }
}
