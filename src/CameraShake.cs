using UnityEngine;

public class CameraShake : MonoBehaviour
{
    /// <summary>
    /// Sets the position in world space each frame. No rotation is applied. While canFollowPlayer
    /// is false, the camera stays where it is.
    /// </summary>
    public Transform player;
    public Vector3 offset;
    public bool canFollowPlayer;

    // Update is called once per frame
    void Update()
    {
        if(canFollowPlayer)
            transform.position = offset + player.position;
    }
}
