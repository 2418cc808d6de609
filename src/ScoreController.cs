/*
 * Shows a running point total in this object's GUI text every frame. When the total first reaches
 * pointGoal, it stops the Timer and sends MainController a player number taken from this object's
 * tag.
 */
using UnityEngine;

[System.Serializable]
public class ScoreController : MonoBehaviour
{
	public string playertag = "Player";
	public int pointGoal;
	private int score = 0;
	private bool goalReached = false;


	public void Update() 
	{
		guiText.text = score.ToString();
	}

	public void AddToScore(int points) 
	{
		score += points;
		// Runs once, on the call that reaches the goal; later points only add to the score.
		if(score >= pointGoal && !goalReached)
		{
			goalReached = true;
			// Any tag other than Player1 or Player2 leaves this at 0.
			int player_number = 0;
			if(this.tag == "Player")
			{
				player_number = 0;
			}
			if(this.tag == "Player1")
			{
				player_number = 1;
			}
			if(this.tag == "Player2")
			{
				player_number = 2;
			}
			Timer timer = (Timer)GameObject.FindObjectOfType(typeof(Timer));
			timer.SendMessage("OnMazeComplete");
			MainController main = (MainController)GameObject.FindObjectOfType(typeof(MainController));
			main.SendMessage("OnGoalReached", player_number);
		}
	}
}
