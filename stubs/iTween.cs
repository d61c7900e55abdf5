// A small working replacement of iTween, outside code that no registry serves, written from the
// three calls that SoldierMovement makes. MoveTo goes in a straight line, frame by frame, at "speed"
// units a second when given, else over "time", then sends "oncomplete" to "oncompletetarget".
// LookTo turns the object at once.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 target;
	private float speed;
	private GameObject completeTarget;
	private string complete;
	private bool moving;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween> () ?? target.AddComponent<iTween> ();
		object position = args ["position"];
		tween.target = position is Transform ? ((Transform)position).position : (Vector3)position;
		tween.speed = args.Contains ("speed") ? (float)args ["speed"] : Vector3.Distance (target.transform.position, tween.target) / (float)args ["time"];
		tween.completeTarget = (args ["oncompletetarget"] as GameObject) ?? target;
		tween.complete = args ["oncomplete"] as string;
		tween.moving = true;
	}

	public static void LookTo (GameObject target, Vector3 looktarget, float time)
	{
		target.transform.rotation = Quaternion.LookRotation (looktarget - target.transform.position);
	}

	void Update ()
	{
		if (!moving)
			return;
		Vector3 way = target - transform.position;
		float step = speed * Time.deltaTime;
		if (step < way.magnitude) {
			transform.position = transform.position + way * (step / way.magnitude);
			return;
		}
		transform.position = target;
		moving = false;
		if (complete != null)
			completeTarget.SendMessage (complete);
	}
}
