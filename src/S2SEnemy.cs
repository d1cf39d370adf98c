using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enemy that slides left and right across the screen, reversing near each edge.
/// </summary>
public class S2SEnemy : MonoBehaviour
{
	//Variables
	[SerializeField] private float moveSpeed = 10f;
	[SerializeField] private float timedelay = 1;
	private float xMin;
	private float xMax;
	private bool hitWall;

    // Start is called before the first frame update
    void Start()
    {
		//Setting the screen boundaries
		SetBoundaries();
    }

    // Update is called once per frame
    void Update()
    {
        MoveSideToSide();

    }

	private void MoveSideToSide()
    {
		var xMove = Time.deltaTime * moveSpeed;

		// Clamped to the camera edges read at Start, so it never leaves the starting view.
		var newXPos = Mathf.Clamp(transform.position.x + xMove, xMin, xMax);

		transform.position = new Vector2(newXPos, transform.position.y);
		BounceBack();
	}
	private void SetBoundaries()
    {
		Camera gameCamera = Camera.main;

		//storing the max and min position of the ship on the x axis
		xMin = gameCamera.ViewportToWorldPoint(new Vector3(0, 0, 0)).x;
		xMax = gameCamera.ViewportToWorldPoint(new Vector3(1, 0, 0)).x;
    }

	

	
	//Enemy bounces back in the same Y axis
	private void BounceBack()
    {
		//detecting if the enemy has reached the edge of the screen
		if (transform.position.x >= xMax - 1 && hitWall == false)
        {
			hitWall = true;
			StartCoroutine(Bounce(timedelay));		
        }

		else if (transform.position.x <= xMin + 1 && hitWall == false)
        {
			hitWall = true;
			StartCoroutine(Bounce(timedelay));
		}
    }

	//Enemy takes a delay to bounces back 
	public IEnumerator Bounce (float seconds)
    {
		// Direction flips at once; only re-arming waits, so timedelay must be long enough to leave
		// the 1-unit edge zone.
		moveSpeed = moveSpeed * -1;
		yield return new WaitForSeconds(seconds);
		hitWall = false;

	}
}
