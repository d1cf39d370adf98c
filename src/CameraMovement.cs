using UnityEngine;

/// <summary>
/// Scrolls this object upward at YSpeed world units per second.
/// </summary>
public class CameraMovement : MonoBehaviour
{
    [SerializeField] private float YSpeed = 5f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        MoveForward();
    }

    private void MoveForward()
    {
        // Scaled by deltaTime so the speed is per second: with YSpeed 5 it moves 5 units in one
        // second.
        var YMove = Time.deltaTime * YSpeed;

        var newYPos = transform.position.y + YMove;

        transform.position = new Vector3(transform.position.x, newYPos, transform.position.z);
    }
}
