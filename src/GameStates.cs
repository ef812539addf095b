/// <summary>
/// NotStarted comes first, so it is the default value.
/// </summary>
public enum GameStates {
  NotStarted,
  Play,
  GameOver
}
