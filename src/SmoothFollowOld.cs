using UnityEngine;

/// <summary>
/// Keeps the main camera behind the object tagged Player, turned angle_offsetX degrees about it.
/// </summary>
public class SmoothFollowOld : MonoBehaviour
{
		public float distance = 10.0f;
		public float height = 5.0f;
		public float angle_offsetX;

		void LateUpdate ()
		{
				Transform target = GameObject.FindWithTag ("Player").transform;
				Quaternion heading = Quaternion.Euler (0, target.localEulerAngles.y + angle_offsetX, 0);
				transform.position = target.position - heading * Vector3.forward * distance + Vector3.up * height;
				transform.rotation = heading;
		}
}
