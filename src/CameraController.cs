using UnityEngine;

/// <summary>
/// Moves the camera toward this object each frame and keeps it at z = -10.
/// </summary>
public class CameraController : MonoBehaviour {
    public Camera cam;
    private Transform pos;

	// Use this for initialization
	void Start () {
        this.pos = this.GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 playerPos = this.pos.position;
        Vector3 camPos = this.cam.transform.position;
        camPos.z = -10;

        float distance_x = playerPos.x - camPos.x;
        distance_x *= -1;
        // The camera keeps 1/1.05 of its old offset, so it trails behind. With the object at x 10
        // and the camera at 0, the camera moves to about 0.48.
        camPos.x = ((distance_x / 1.05f) + playerPos.x);

        float distance_y = playerPos.y - camPos.y;
        distance_y *= -1;
        camPos.y = ((distance_y / 1.05f) + playerPos.y);
        this.cam.transform.position = camPos;
    }
}
