/*
 * Orbits this object's transform around a target point using the mouse: left drag turns and tilts,
 * middle drag pans the target, and the scroll wheel zooms. Each handler edits the shared angle,
 * target and distance fields, then calls UpdateCamPos to rebuild the pose.
 */
using UnityEngine;

public class TFOrbitCamera : MonoBehaviour {
    /// <summary>
    /// Yaw in degrees, wrapped into 0..360 while orbiting.
    /// </summary>
    private float cameraRot = 0;
    
    // Start is called before the first frame update
    void Start() {
        UpdateCamPos();
    }

    /// <summary>
    /// Pitch in degrees, clamped to 1..89 so the camera stays above the target without looking
    /// straight down.
    /// </summary>
    private float xmouseAngle = 45;
    private Vector3 lookAtTarget = Vector3.zero;
    private float camDist = 300f;

    private Vector3 origPos = Vector3.zero;

    // Update is called once per frame
    void Update() {
        // store position when mouse is pressed
        if ( Input.GetMouseButtonDown( 0 ) || Input.GetMouseButtonDown( 2 ) ) {
            // Both drags share origPos, so resetting it on press avoids a jump from the last
            // release point.
            origPos = Input.mousePosition;
        }

        // orbit
        if ( Input.GetMouseButton( 0 ) ) {
            Vector3 delta = Input.mousePosition - origPos;
            origPos = Input.mousePosition;

            float xrotAmount = delta.x * 0.5f;
            float yrotAmount = delta.y * 0.5f;

            xmouseAngle -= yrotAmount;
            cameraRot += xrotAmount;

            while ( cameraRot > 360 )
                cameraRot -= 360;

            while ( cameraRot < 0 )
                cameraRot += 360;

            xmouseAngle = Mathf.Clamp( xmouseAngle, 1, 89 );

            UpdateCamPos();
        }

        // if user is holding down middle mouse button then move the camera target
        if ( Input.GetMouseButton( 2 ) ) {
            Vector3 delta = Input.mousePosition - origPos;
            origPos = Input.mousePosition;

            Vector3 moveVec = Vector3.zero;
            moveVec.z = -delta.y;
            moveVec.x = -delta.x;

            // The pan is turned by yaw to follow the camera's facing and scaled by distance: at
            // 300, one pixel moves 1.5 units.
            lookAtTarget += Quaternion.AngleAxis( cameraRot, Vector3.up ) * moveVec * camDist * 0.005f;

            UpdateCamPos();
        }

        // zoom in/out
        float mScroll = Input.GetAxis( "Mouse ScrollWheel" );
        if ( mScroll != 0f ) {
            // Zoom is proportional: a scroll of 0.1 at distance 300 gives 270.
            camDist -= mScroll * camDist;
            camDist = Mathf.Clamp( camDist, 10, 2000 );
            UpdateCamPos();
        }
    }

    private void UpdateCamPos() {
        transform.position = lookAtTarget;
        transform.rotation = Quaternion.Euler( xmouseAngle, cameraRot, 0 );
        // Backing off along local forward leaves the camera camDist from the target, facing it.
        transform.Translate( 0f, 0f, -camDist );
    }
}
