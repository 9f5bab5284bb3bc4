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
		GameFacadeManager.Instance.nextPage(state == StateValue.CarPort ? GameState.CarPort : GameState.Matching);
	}
}
