/*
 * Makes an object patrol a platform. Each physics step it casts one line down and one short line
 * forward from its leading top corner, turns 180 degrees about Y when there is no ground below or
 * something is ahead, then sets its horizontal speed along its facing.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{

	public float speed = 1;

	//fix the character turning back when no mask detain
	public LayerMask enemyMask;


	private Rigidbody2D myBody;
	private Transform myTrans;
	private float myWidth, myHeight;


	// Use this for initialization
	void Start ()
	{
		myTrans = this.transform;
		myBody = this.GetComponent<Rigidbody2D> ();


		SpriteRenderer mySprite = this.GetComponent<SpriteRenderer> ();

		myWidth = mySprite.bounds.extents.x;

		myHeight = mySprite.bounds.extents.y;


	}

	void FixedUpdate ()
	{
		// The enemy moves along -right, so subtracting right times the half width puts the cast
		// origin at the front edge, raised by the half height to the top of the sprite.
		Vector2 lineCastPos = myTrans.position.toVector2 () - myTrans.right.toVector2 () * myWidth + Vector2.up * myHeight;


		Debug.DrawLine (lineCastPos, lineCastPos + Vector2.down);

		bool isDown = Physics2D.Linecast (lineCastPos, lineCastPos + Vector2.down, enemyMask);

		Debug.DrawLine (lineCastPos, lineCastPos - myTrans.right.toVector2 () * 0.05f);

		bool isBlocked = Physics2D.Linecast (lineCastPos, lineCastPos - myTrans.right.toVector2 () * 0.05f, enemyMask);

		// A 180 degree turn about Y flips the right vector, so the velocity set below reverses on
		// the same step.
		if (isDown == false || isBlocked == true) {

			Vector3 currentRotation = myTrans.eulerAngles;

			currentRotation.y += 180;

			myTrans.eulerAngles = currentRotation;

		}



		Vector2 myVel = myBody.velocity;


		// Only x is replaced, so gravity and any vertical motion are kept.
		myVel.x = -myTrans.right.x * speed;


		myBody.velocity = myVel;




	}
}
