using UnityEngine;
public class SoldierMovement : MonoBehaviour 
{	
	public Transform[] WayPoints;
	private int i;
	public bool moving;
	private float speed = 3f;
	void Start()
	{
		transform.position = WayPoints[0].position;
	}
	void Update () 
	{
		if(!moving && i < WayPoints.Length - 1)
		{
			i++;
			moving = true;
			iTween.LookTo(gameObject, WayPoints[i].position, 1);
			// iTween calls Done when the leg ends, clearing moving so Update can start the next
			// leg.
			iTween.MoveTo(gameObject,iTween.Hash("position",WayPoints[i],"EaseType","linear", "speed", speed,"oncompletetarget",gameObject,"time",0.3f,"oncomplete","Done"));
			// Wrapping to 0 means the next leg targets WayPoints[1], since Update increments
			// first.
			if(i >= WayPoints.Length - 1)
			{
				i = 0;
			}
			gameObject.animation.Play("Run");
		}		
	}	
	void Done () 
	{
		moving = false;
	}
}
