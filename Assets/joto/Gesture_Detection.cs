/*
 * Turns the first touch into at most one action per touch during the run: an upward or downward
 * swipe plays the jump or attack animations with a sound, and a sideways swipe moves one lane.
 * Update reads start.pos, start.npos and start.speed, and it shares the static lane with the start
 * class, which zeroes it on reset. Lane changes go through updateSwipe, which starts the
 * jumpObject coroutine to slide the transform. The moving flag is cleared only when a touch
 * begins.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class gesturedetection2 : MonoBehaviour
{
    public float startTime = (float)0;
    public Vector2 startPos = new Vector2(0, 0);
    
    public float minSwipeDist = (float)0;
    public float maxSwipeTime = (float)20000;
    public float minSwipeTime = (float)0;
    public float comfortZoneVerticalSwipe = (float)0;
    public float comfortZoneHorizontalSwipe = (float)0;
    public float minSwipeDistance = (float)0;
    public Transform eric;
    public Transform bigc;
	[System.NonSerialized]
    public static int lane = 0;
    
    public bool moving = false;
    
    public AudioClip j;
    
    public AudioClip s;
    
    /// <summary>
    /// The target x is 3.5 units over, and the target z is ahead by one frame's travel at
    /// start.speed.
    /// </summary>
    public virtual void  updateSwipe ( bool right  ){
		if (right) {
			lane++;
			StartCoroutine(jumpObject(transform,
				transform.position,
				new Vector3(((float)(transform.position.x + (float)3.5)),
					transform.position.y,
					((float)(transform.position.z + (Time.deltaTime * start.speed)))),
				(float)0.1));
		}
		else {
			lane--;
			StartCoroutine(jumpObject(transform,
				transform.position,
				new Vector3(((float)(transform.position.x - (float)3.5)),
					transform.position.y,
					((float)(transform.position.z + (Time.deltaTime * start.speed)))),
				(float)0.1));
		}
	}
    
    /// <summary>
    /// rate is 1/time, so with time 0.1 i grows by ten times the frame time, about six frames at 60
    /// fps; Lerp clamps i above 1, so the last frame lands on endPos.
    /// </summary>
    public virtual IEnumerator  jumpObject ( Transform thisTransform  ,  Vector3 startPos  ,  Vector3 endPos  ,  float time  ){
		float i = (float)0;
		float rate = (float)(1f / time);
		while (i < (float)1) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
    
    public virtual void  Start (){
		comfortZoneVerticalSwipe = (float)30;
		comfortZoneHorizontalSwipe = (float)150;
	}
    
    public virtual void  Update (){
		if (start.npos == 1) {
			lane = 0;
		}
		if (Input.touchCount > 0 && start.pos == 1) {
			Touch touch = Input.touches[0];
			switch (touch.phase) {
			case TouchPhase.Began:
				startTime = Time.time;
				moving = false;
				startPos = touch.position;
				break;
			case TouchPhase.Moved:
				var swipeDist = (touch.position - startPos).magnitude;
				// A vertical swipe needs under 30 pixels of sideways drift and more than
				// minSwipeDistance of travel; Mathf.Sign gives 1 for zero, so a move with no
				// vertical change counts as upward.
				if (!(Mathf.Abs(((float)(touch.position.x - startPos.x))) >= comfortZoneVerticalSwipe)) {
					if (!(swipeDist <= minSwipeDistance)) {
						if (!(Mathf.Sign(((float)(touch.position.y - startPos.y))) <= (float)0)) {
							if (!moving) {
								if (((start.pos == 1) || start.npos == 97)) {
									if (!eric.transform.GetComponent<Animation>().IsPlaying("jump")) {
										moving = true;
										GetComponent<AudioSource>().PlayOneShot(j);
										bigc.GetComponent<Animation>().Play("jump");
										eric.GetComponent<Animation>()["jump"].speed = (float)1.2;
										eric.GetComponent<Animation>().CrossFade("jump");
										eric.GetComponent<Animation>().CrossFadeQueued("run");
									}
								}
							}
						}
					}
				}
				if (!(Mathf.Abs(((float)(touch.position.x - startPos.x))) >= comfortZoneVerticalSwipe)) {
					if (!(swipeDist <= minSwipeDistance)) {
						if (!(Mathf.Sign(((float)(touch.position.y - startPos.y))) >= (float)0)) {
							if (!moving) {
								if (((start.pos == 1) || start.npos == 97)) {
									if (!eric.transform.GetComponent<Animation>().IsPlaying("attack")) {
										moving = true;
										GetComponent<AudioSource>().PlayOneShot(s);
										bigc.transform.localPosition = new Vector3((float)0,
											(float)0,
											(float)0);
										eric.GetComponent<Animation>().CrossFade("attack");
										eric.GetComponent<Animation>().CrossFadeQueued("run");
									}
								}
							}
						}
					}
				}
				// These are tested after jump and attack, so a short drag inside both zones fires
				// the vertical action, and moving then blocks the lane change.
				if (lane >= 0) {
					if (!(Mathf.Abs(((float)(touch.position.y - startPos.y))) >= comfortZoneHorizontalSwipe)) {
						if (!(swipeDist <= minSwipeDistance)) {
							if (!(Mathf.Sign(((float)(touch.position.x - startPos.x))) >= (float)0)) {
								if (!moving) {
									moving = true;
									updateSwipe(false);
								}
							}
						}
					}
				}
				if (lane <= 0) {
					if (!(Mathf.Abs(((float)(touch.position.y - startPos.y))) >= comfortZoneHorizontalSwipe)) {
						if (!(swipeDist <= minSwipeDistance)) {
							if (!(Mathf.Sign(((float)(touch.position.x - startPos.x))) <= (float)0)) {
								if (!moving) {
									moving = true;
									updateSwipe(true);
								}
							}
						}
					}
				}
				break;
			}
		}
	}
    
    /// <summary>
    /// Until these run, minSwipeDistance stays 0, and any drag away from the start point passes the
    /// distance checks.
    /// </summary>
    public virtual void  Main (){
		minSwipeDist = (float)50;
		minSwipeTime = (float)(0 / 1000);
		minSwipeDistance = (float)50;
	}
}
