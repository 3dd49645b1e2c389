/// <summary>
/// Exposes PostEvent and Flush, whose bodies perform no action when called.
/// </summary>
public class GameSessionEvents {
    public GameSessionEvents() {
    }

    public void PostEvent(GameEventType ev) {
    }
	public void Flush() {
	}
}
