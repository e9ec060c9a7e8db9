/*
 * Turns touch drags into a smoothed local rotation. Each frame it adds every touch's drag delta to
 * the target angles rotx and roty, SmoothDamp eases xSmooth and ySmooth toward them, and the
 * result becomes the local Euler angles. Input is ignored while Constants.Paused or
 * Constants.GameOver is set, but smoothing still runs, so a turn already under way settles.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SmoothRotationScript : MonoBehaviour
{
    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    float rotationY = 0F;
    float rotationX = 0F;

    public float rotx =0;
    float roty =0;

    public float speed =Constants.touchSensitivity;
    public float speed_zoomed =Constants.touchSensitivity/3;
    float xSmooth,ySmooth;
    float xVelocity,yVelocity;
    public float smoothTime =0.3f;
    public float minRotY =-60;
    public float maxRoty =60;
    public float minRotx =-30;
    public float maxRotx =30;

   
    bool isZoomed =false;
    
    
	
    void Start (){
        speed =Constants.touchSensitivity;
        speed_zoomed =Constants.touchSensitivity/3;
	}

    Ray ray;
    RaycastHit hit;
    public void resetZoomFlag()
    {
        if (Constants.zoomed)
        {
            Constants.zoomed = false;
        }
    }

    public void zoomCheck()
    {

    }
	
    
    // Update is called once per frame
    void Update ()
    {

        // Re-read every frame so a change to Constants.touchSensitivity takes effect at once;
        // zoomed drags turn at a third of that rate.
        speed =Constants.touchSensitivity;
        speed_zoomed =Constants.touchSensitivity/3;

        if (Input.touchCount>0)
        {
            if (!Constants.Paused && !Constants.GameOver)
            {

                EventSystem eventSystem = EventSystem.current;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    
                    ray = Camera.main.ScreenPointToRay(touch.position);
                    
                    // When zoomed any touch steers; otherwise touches in the left quarter of the
                    // screen are skipped. Example: at sensitivity 0.3 a 20-pixel rightward drag
                    // lowers rotx by 6, or by 2 when zoomed.
                    if (Constants.zoomed)
                    {
                        rotx -=touch.deltaPosition.x * speed_zoomed;
                        roty += touch.deltaPosition.y * speed_zoomed;
                    }
                    else if (touch.position.x > Screen.width / 4)
                    {
                        rotx -= touch.deltaPosition.x * speed;   
                        roty += touch.deltaPosition.y * speed;
                    }
                    
                    roty=Mathf.Clamp(roty,minRotY,maxRoty);
                }
            }
        }

        xSmooth = Mathf.SmoothDamp(xSmooth,rotx,ref xVelocity, smoothTime);
        ySmooth = Mathf.SmoothDamp(ySmooth, roty, ref yVelocity, smoothTime);

        // Both angles are negated, so a rightward drag (lower rotx) turns right and an upward drag
        // (higher roty) tilts up.
        transform.localEulerAngles =new Vector3(-ySmooth,-xSmooth,0);
        
        
    }
    
}
