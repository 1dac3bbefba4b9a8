/*
 * Holds the seconds LevelComplete waits before reloading the level.
 */
using UnityEngine;

public class GameOverTime : MonoBehaviour {

	public float time=6;

}
