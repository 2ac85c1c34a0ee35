using UnityEngine;

/// <summary>
/// The penalty pause after five quick wrong taps. Each Start (the controller sends it again every
/// time) restarts the countdown; when it ends, the level resumes through its controller.
/// </summary>
public class PenaltyPauseMenu : MonoBehaviour {

	public GameObject gameController;
	public float penaltyTime = 5f;
	float penaltyTimeLeft;

	void Start()
	{
		penaltyTimeLeft = penaltyTime;
		Variables.penaltyPauseOn = true;
	}

	void Update()
	{
		if (Variables.penaltyPauseOn)
		{
			penaltyTimeLeft -= Time.deltaTime;
			if (penaltyTimeLeft <= 0f)
			{
				Variables.penaltyPauseOn = false;
				gameController.SendMessage("ResumeGame");
			}
		}
	}
}
