/*
 * Ends the game with a drowning message whenever FunctionOfDeath is invoked.
 */
using UnityEngine;

public class DeadAnimScript : MonoBehaviour {

	public DeadAnimScript()
	{

	}
	public void FunctionOfDeath()
	{
		UIController.Instence.GameOver("你不会游泳,淹死了");
	}
}
