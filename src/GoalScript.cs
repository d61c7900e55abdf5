/*
 * A trigger for the goal that marks the level won when a ball tagged Football enters it. On level
 * 6 two goals are needed.
 */
using UnityEngine;

public class GoalScript : MonoBehaviour {


	public TextMesh Footballtext;
	private bool OneCollider=true;
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.tag == "Football" && OneCollider)
		{
			// Retagging stops the same ball from scoring again if it re-enters.
			other.gameObject.tag="Untagged";
			if(StaticVariables.LevelCounter == 6){
				StaticVariables.GoalCounter ++;
				Footballtext.text = StaticVariables.GoalCounter.ToString();
				if(StaticVariables.GoalCounter >= 2)
				{
					StaticVariables.GameSuccess = true;
				}
			}else{
				StaticVariables.GameSuccess = true;	
			}
		}
	}
}
