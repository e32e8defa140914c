using UnityEngine;

/// <summary>
/// Two-finger pinch zoom for the serialized camera.
/// </summary>
public class VariableVisionAddListener : MonoBehaviour {

    [SerializeField]
    private Camera camera;

    public float perspectiveZoomSpeed = 0.1f;        // The rate of change of the field of view in perspective mode.
    public float orthoZoomSpeed = 0.1f;
    // Update is called once per frame



    void Update()
    {
        // If there are two touches on the device...
        if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // If the camera is orthographic...
            if (camera.orthographic)
            {

                // ... change the orthographic size based on the change in distance between the touches.
                if (camera.transform.localPosition.z <= -15)
                {
                    if (camera.transform.localPosition.z >= -40)
                    {
                        camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

                        // Make sure the orthographic size never drops below zero.
                        camera.orthographicSize = Mathf.Max(camera.orthographicSize, 0.1f);
                    }
                }


            }
            else
            {
                // Otherwise change the field of view based on the change in distance between the touches.
                if (camera.transform.localPosition.z <= -15)
                {
                    if (camera.transform.localPosition.z >= -40)
                    {
                        // Same sign rule: a 20-pixel pinch together at 0.1 widens the view by 2
                        // degrees.
                        camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
                        // Clamp the field of view to make sure it's between 40 and 90.
                        camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, 40f, 90f);
                    }
                }

            }


        }
    }
}
