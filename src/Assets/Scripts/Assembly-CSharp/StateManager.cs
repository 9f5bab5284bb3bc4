public class StateManager
{
	public enum StateValue
	{
		CarPort,
		Matching
	}

	private static StateManager instance;

	public static StateManager GetInstance()
	{
		if (instance == null)
		{
			instance = new StateManager();
		}
		return instance;
	}

	public void GotoState(StateValue state, object data)
	{
		if (state == StateValue.CarPort)
		{
			GameFacadeManager.Instance.nextPage(GameState.CarPort);
		}
		else
		{
			GameFacadeManager.Instance.nextPage(GameState.Matching);
		}
	}
}
