/*
 * Moves and turns the camera in local space to the target position and angles over one second,
 * then hands control to the SmoothFollow component on the same object.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	public Vector3 targetPos;
	public Vector3 targetAngles;
	private bool isAnimDone;


	// Use this for initialization
	void Start () {
		isAnimDone = false;
		iTween.MoveTo(gameObject, iTween.Hash("time", 1f,"islocal", true, "x", targetPos.x, "y", targetPos.y, "z", targetPos.z, "easetype", iTween.EaseType.linear, "onCompleteTarget", gameObject, "onComplete", "MovementComplete") );
		iTween.RotateTo(gameObject, iTween.Hash("time", 1f,"islocal", true, "x", targetAngles.x, "y", targetAngles.y, "z", targetAngles.z, "easetype", iTween.EaseType.linear, "onCompleteTarget", gameObject, "onComplete", "MovementComplete") );
	}

	/// <summary>
	/// Both tweens call this when they finish, so it runs twice; each run only sets the flag and
	/// enables SmoothFollow.
	/// </summary>
	private void MovementComplete()
	{
		isAnimDone = true;
		gameObject.GetComponent<SmoothFollow> ().enabled = true;
	}

	public bool IsAnimDone
	{
		get
		{
			return isAnimDone;
		}
	}
}
