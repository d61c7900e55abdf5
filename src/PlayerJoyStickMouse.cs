/*
 * Moves the object tagged Player using an on-screen joystick drawn by this object's GUITexture.
 * Update follows a touch on mobile or a mouse press over the texture. While the stick is held,
 * moveJoyStick moves it toward the pointer and picks the speed, the walk or run clip and the audio
 * track from how far it is pushed. moveHorseWithRotation then turns and moves the character.
 * Releasing snaps the stick back, clears StaticVariables.isHorseMoving and plays an idle clip.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour
{
		public Transform player;
		public Transform MainCamera;
		public GameObject Pivot;
		public bool isMovingBackWard;

		public float playerSpeed = 0.5f;
		public float maxJoyDelta = 0.05f;
		private Vector3 joystickOrigionalpos;
		private Vector3 joyDelta;
		private Transform joyTrans;
		private bool isJoyStickTouched;
		private float speed = 1;
		private bool isonetimeonly;
		private float distanceSpeed;
		private int animIndex = 3;

		private string[] AnimationClipsIdle;
	    private string[] AnimationClipsWalk;

		private Vector3 TouchPosition;
		private CharacterController controller;
		/// <summary>
		/// A value of -1 means no finger holds the stick.
		/// </summary>
		private int fingerId = -1;
		private AudioScript mAudioScript;

		// Use this for initialization
		void Start ()
		{
				Pivot = GameObject.FindWithTag ("Pivot");
				joyTrans = transform;
				// A GUITexture's position is in viewport units from 0 to 1, so it is compared with
				// pointer positions divided by the screen size.
				joystickOrigionalpos = transform.position;
				
				AnimationClipsIdle = new string[]{ "idle", "idle", "idle", "idle", "idle", "idle" };
       			AnimationClipsWalk = new string[]{ "walk", "walk", "run" };
				mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		}

		// Update is called once per frame
		void Update ()
		{
				player = GameObject.FindWithTag ("Player").transform;
				controller = player.GetComponent<CharacterController> ();

				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
						// Cleared each frame. Only the first touch that hits the texture grabs the
						// stick, and its finger id is remembered: that finger holds it, on or off
						// the texture, until it lifts.
						isJoyStickTouched = false;
						
						for (int i = 0; i < Input.touchCount; i++) {
								if (this.guiTexture != null) {
										if ((this.guiTexture.HitTest (Input.GetTouch (i).position) || Input.GetTouch (i).fingerId == fingerId) && !isJoyStickTouched) {
												TouchPosition = Input.GetTouch (i).position;
												isJoyStickTouched = true;
												fingerId = Input.GetTouch (i).fingerId;
										}
								}
								if (Input.GetTouch (i).phase == TouchPhase.Ended) {
										if (Input.GetTouch (i).fingerId == fingerId) {
												isJoyStickTouched = false;
												joyTrans.position = joystickOrigionalpos;
												fingerId = -1;
												StaticVariables.isHorseMoving = false;
												runIdleAnim ();
										}
								}
						}
						
				} else if (Input.GetMouseButtonDown (0)) {
						if (this.guiTexture != null && this.guiTexture.HitTest (Input.mousePosition)) {
								isJoyStickTouched = true;
								// Runs once per mouse press. It turns the player to the camera's
								// yaw and clears the camera's horizontal offset.
								if (isJoyStickTouched && !isonetimeonly) {
										isonetimeonly = true;
										player.transform.localEulerAngles = new Vector3 (0, MainCamera.transform.localEulerAngles.y, 0);
										MainCamera.transform.localEulerAngles = new Vector3 (0, player.transform.localEulerAngles.y, 0);
										MainCamera.GetComponent<SmoothFollowOld> ().angle_offsetX = 0f;
								}
						}
				} else if (Input.GetMouseButtonUp (0)) {
						isJoyStickTouched = false;
						isonetimeonly = false;
						joyTrans.position = joystickOrigionalpos;
						StaticVariables.isHorseMoving = false;
						runIdleAnim ();
				}

				if (isJoyStickTouched) {
						joyTrans.position = moveJoyStick ();
						moveHorseWithRotation ();
				}
		}

		Vector3 moveJoyStick ()
		{
				float x = Input.mousePosition.x / Screen.width;
				float y = Input.mousePosition.y / Screen.height;


				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
						x = TouchPosition.x / Screen.width;
						y = TouchPosition.y / Screen.height;
				}

				// The pointer's offset from the rest position is clamped to maxJoyDelta. If the
				// pointer is 0.1 to the right with maxJoyDelta 0.05, the stick sits 0.05 to the
				// right and joyDelta is (0, 0, 0.05). Vertical offset goes to joyDelta.x with its
				// sign flipped.
				Vector3 movedJoyStick = (Vector3.ClampMagnitude (new Vector3 (x - joystickOrigionalpos.x, y - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos);
				joyDelta = new Vector3 (-1 * (movedJoyStick.y - joystickOrigionalpos.y), 0, movedJoyStick.x - joystickOrigionalpos.x);

				// distanceSpeed can never be more than maxJoyDelta, so the run branch is reached
				// only if maxJoyDelta is set above 0.07.
				distanceSpeed = Vector3.Distance (movedJoyStick, joystickOrigionalpos);

				// This reads the stick's position from the previous frame, because Update assigns
				// the returned value afterwards. A position below 0.11 of the screen height counts
				// as backward.
				if (joyTrans.position.y < .11) {
						isMovingBackWard = true;
				} else {
						isMovingBackWard = false;
				}

				// Below 0.04, or moving backward, gives speed 0.5. From 0.04 to 0.07 gives speed
				// 1.5. Above 0.07 gives speed 3 with the run clip and audio track 7.
				if (distanceSpeed < 0.04 || isMovingBackWard) {
						speed = 0.5f;
						runWalkAnim (1);
						mAudioScript.playMusic (6);
				} else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07) {
						speed = 1.5f;
						runWalkAnim (0);
						mAudioScript.playMusic (6);
				} else if (distanceSpeed > 0.07) {
						speed = 3.0f;
						runWalkAnim (2);
						mAudioScript.playMusic (7);
				}

				return movedJoyStick;
		}

		public void runIdleAnim ()
		{
				if (!StaticVariables.isHorseAnimatingJumporRearUp) {
						player.animation.Play (AnimationClipsIdle [animIndex]);
						// The index steps 3, 4, 5, 1, 2, and so on, so index 0 is used only if it
						// is set from outside.
						animIndex++;
						if (animIndex > 5) {
								animIndex = 1;
						}
				}
		}

		public void runWalkAnim (int animIndexX)
		{
				if (!StaticVariables.isHorseAnimatingJumporRearUp) {
						player.animation.Play (AnimationClipsWalk [animIndexX]);
				}
		}
			
		public void moveHorseWithRotation ()
		{
				if (!StaticVariables.isStandAnimRunning) {
						// Turning is per frame and not scaled by deltaTime: joyDelta.z 0.05 at
						// speed 1.5 turns 0.75 degrees each frame. Backward movement uses a fixed
						// 10 units per second and ignores playerSpeed and speed.
						player.Rotate (player.up * joyDelta.z * speed * 10);
						if (isMovingBackWard) {
								controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * 10 * -1));
						} else {
								controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * playerSpeed * speed));
						}
						StaticVariables.isHorseMoving = true;
				}
		}

}
