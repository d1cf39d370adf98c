/*
 * Keeps the camera at the offset from the player it had at Start, applied after all Update calls.
 */
using UnityEngine;

public class CompleteCameraController : MonoBehaviour
{
    public GameObject player;

    private Vector3 offset;

    private void Start()
    {
        offset = transform.position - player.transform.position;
    }

    private void LateUpdate()
    {
        transform.position = player.transform.position + offset;

    }
}
