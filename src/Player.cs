using UnityEngine;

/// <summary>
/// Ship that scrolls upward at YSpeed and steers left and right within fixed bounds.
/// </summary>
public class Player : MonoBehaviour
{
	//Variables
    [SerializeField] private float moveSpeed = 10f;
	[SerializeField] private float YSpeed = 5f;
	private float xMin;
	private float xMax;
	private float nxMin;
	private float nxMax;



	// Start is called before the first frame update
	void Start()
    {
		//Setting the screen boundaries
		SetBoundaries();
    }

    // Update is called once per frame
    void Update()
    {
		Move();
		MoveForward();
    }

	private void Move()
    {
		var xMove = Input.GetAxis("Horizontal") * Time.deltaTime * moveSpeed;
	
		//Keeping the ship within the playing area
		var newXPos = Mathf.Clamp(transform.position.x + xMove, nxMin, nxMax);

		transform.position = new Vector2(newXPos, transform.position.y);
    }

	private void SetBoundaries()
    {
		// Needs a camera tagged MainCamera; bounds are read once, so later camera movement does
		// not change them.
		Camera gameCamera = Camera.main;

		//storing the max and min position of the ship on the x axis
		xMin = gameCamera.ViewportToWorldPoint(new Vector3 (0,0,0)).x;
		xMax = gameCamera.ViewportToWorldPoint(new Vector3(1, 0, 0)).x;

		//storing a new restricted max and min player position on the x axis
		nxMin = -6.0f;
		nxMax = 6.0f;
	}

	private void MoveForward()
    {
		var YMove = Time.deltaTime * YSpeed;

		var newYPos = transform.position.y + YMove;

		// Uses the x already set by Move this frame, so horizontal input is kept.
		transform.position = new Vector2(transform.position.x, newYPos);
    }
}
