using UnityEngine;

/// <summary>
/// Player ship moving freely on both axes within fixed bounds, with an animator move flag and
/// facing flip.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    [SerializeField] public float moveSpeed = 10f;
    [SerializeField] public float YSpeed = 5f;
    [SerializeField] public bool isMoving;
    float xMin;
    float xMax;
    float yMin;
    float yMax;
    float nxMin;
    float nxMax;
    float nyMin;
    float nyMax;
    int flipped = 0;
    Animator anim;




    // Start is called before the first frame update
    void Start()
    {
        //Setting the screen boundaries
        SetBoundaries();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Move();
        FlipCharacter();
    }

    void Move()
    {
        var xMove = Input.GetAxis("Horizontal") * Time.deltaTime * moveSpeed;
        var yMove = Input.GetAxis("Vertical") * Time.deltaTime * moveSpeed;
        //Keeping the ship within the playing area
        var newXPos = Mathf.Clamp(transform.position.x + xMove, nxMin, nxMax);
        var newYPos = Mathf.Clamp(transform.position.y + yMove, nyMin, nyMax);

        // Set in two steps; the result equals setting both axes at once.
        transform.position = new Vector2(newXPos, transform.position.y);
        transform.position = new Vector2(transform.position.x, newYPos);

        // Any nonzero axis counts as moving; BossScript reads isMoving to drive its own animation.
        if (Input.GetAxis("Horizontal") > 0 || Input.GetAxis("Vertical") > 0 || Input.GetAxis("Horizontal") < 0 || Input.GetAxis("Vertical") < 0) {

            isMoving = true;
            anim.SetBool("isMovingAnim", true);
           
        }
        else
        {
            isMoving = false;
            anim.SetBool("isMovingAnim", false);
            anim.ResetTrigger("PlayerIdle");      
        }
    }

    void FlipCharacter()
    {
        // flipped tracks facing: 0 is the starting side, 1 after A; each key turns the ship only
        // when it changes facing.
        if (Input.GetKeyDown(KeyCode.A) && flipped == 0)
            {
                FlipHorizontal();
                flipped = 1;
            }
        if (Input.GetKeyDown(KeyCode.D) && flipped == 1)
        {
            FlipHorizontal();
            flipped = 0;
        }
       
    }

    void SetBoundaries()
    {
        // Needs a camera tagged MainCamera; bounds are read once at Start.
        Camera gameCamera = Camera.main;

        //storing the max and min position of the ship on the x axis
        xMin = gameCamera.ViewportToWorldPoint(new Vector3(0, 0, 0)).x;
        xMax = gameCamera.ViewportToWorldPoint(new Vector3(1, 0, 0)).x;
        yMin = gameCamera.ViewportToWorldPoint(new Vector3(0, 0, 0)).y;
        yMax = gameCamera.ViewportToWorldPoint(new Vector3(0, 1, 0)).y;

        //storing a new restricted max and min player position on the x and y axes
        nxMin = -12.0f;
        nxMax = 12.0f;
        nyMin = -4.0f;
        nyMax = 45.0f;

    }

    void Flip()
    {
        Vector3 currentScale = gameObject.transform.localScale;
        currentScale.x *= -1;
        gameObject.transform.localScale = currentScale;
    }

    void FlipHorizontal()
    {
        // Turning 180 degrees about y mirrors the sprite and also flips its local axes.
        anim.transform.Rotate(0, 180, 0);
    }
}
