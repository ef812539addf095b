/*
 * Tracks the game state and moves it on key presses: any key leaves NotStarted for Play and
 * GameOver for NotStarted, while Play only changes through SetGameState.
 */
using UnityEngine;

public class GameStateManager : MonoBehaviour {
  private GameStates _gameState;
  
  private void Start() {
  }
  
  private void Update() {
    switch (_gameState) {
    case GameStates.NotStarted:
      if (Input.anyKeyDown) {
        SetGameState(GameStates.Play);
      }
      break;
    case GameStates.Play:
      break;
    case GameStates.GameOver:
      if (Input.anyKeyDown) {
        SetGameState(GameStates.NotStarted);
      }
      break;
    }
  }
  
  public void SetGameState(GameStates state) {
    // Setting the current state again does nothing.
    if (_gameState != state) {
      _gameState = state;
      switch (state) {
      case GameStates.NotStarted:
        break;
      case GameStates.Play:
        break;
      case GameStates.GameOver:
        break;
      }
    }  
  }
  
  public GameStates GetGameState() {
    return _gameState;
  }
}
