/*
 * Walks the soldier along WayPoints one leg at a time with iTween. Update starts a leg only while
 * moving is false, and the tween's oncomplete callback Done clears it again.
 */
using UnityEngine;
public class SoldierMovement : MonoBehaviour 
{	
	public Transform[] WayPoints;
	private int wayPointIndex;
	public bool moving;
	private float speed = 3f;
	void Start()
	{
		transform.position = WayPoints[0].position;
	}
	void Update () 
	{
		if(!moving && wayPointIndex < WayPoints.Length - 1)
		{
			wayPointIndex++;
			moving = true;
			iTween.LookTo(gameObject, WayPoints[wayPointIndex].position, 1);
			iTween.MoveTo(gameObject,iTween.Hash("position",WayPoints[wayPointIndex],"EaseType","linear", "speed", speed,"oncompletetarget",gameObject,"time",0.3f,"oncomplete","Done"));
			// With three waypoints the index goes 1, then 2 and back to 0. The next leg therefore
			// runs from waypoint 2 to waypoint 1, and waypoint 0 is used only as the start
			// position.
			if(wayPointIndex >= WayPoints.Length - 1)
			{
				wayPointIndex = 0;
			}
			gameObject.animation.Play("Run");
		}		
	}	
	void Done () 
	{
		moving = false;
	}
}
