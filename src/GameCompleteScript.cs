/*
 * GameGG passes control to the UI controller's level-complete routine.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour {

	public void GameGG () 
	{
		UIController.Instence.LevelComplete ();
	}
}
