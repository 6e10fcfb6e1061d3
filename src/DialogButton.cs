/*
 * Turns a sprite object into a pressable button. Each frame it casts a ray through the camera from
 * the mouse, or on Android from each touch, and checks whether the hit collider is this object. On
 * press it swaps to the pressed sprite, shrinks with an elastic tween and raises
 * TouchDown_Click_Event. On release it restores both and raises TouchUp_Click_Event, which scene
 * scripts subscribe to. Start can first stretch width and x position to the screen's aspect ratio,
 * and that adjusted scale becomes the rest size a release returns to.
 */
using UnityEngine;
using System;

public class DialogButton : MonoBehaviour
{
    /// <summary>
    /// Rest sprite, shown by Normal and on release, while texture2 is the pressed sprite; neither
    /// is applied unless hasTexture is true.
    /// </summary>
    public Sprite texture1;
    public Sprite texture2;

    /// <summary>
    /// When false, Update does nothing at all, whereas disabled still tracks presses but skips the
    /// sprite swap and tween.
    /// </summary>
    private bool isActive = true;
    private bool isTouchDown = false;
    public bool hasTexture = false;
    private bool disabled = false;

    private SpriteRenderer render;
    public Camera cam;
    /// <summary>
    /// Set to this transform on a press; the mouse hold and release branches run only while it is
    /// set.
    /// </summary>
    private Transform selected;
    /// <summary>
    /// fingerId of the touch that pressed the button, so that only the same finger's release
    /// counts.
    /// </summary>
    private int touchFinger;
    /// <summary>
    /// Rest scale, captured in Start; a press tweens to px - offsetX, py - offsetY and a release
    /// tweens back to px, py.
    /// </summary>
    private float px;
    private float py;

 

    // For moving buttons
    public float offsetX = 0.5f;
    /// <summary>
    /// With a rest scale of 1 and these defaults, a press shrinks the button to 0.5 on both axes.
    /// </summary>
    public float offsetY = 0.5f;


    //The event to listen to:
    public event Action<GameObject> TouchDown_Click_Event;
    /// <summary>
    /// Both events pass this button's GameObject; the null check before each raise lets a button
    /// with no subscribers still animate.
    /// </summary>
    public event Action<GameObject> TouchUp_Click_Event;

    public int Tagging = 0;

    public bool MultiresPosition = true;
    public bool MultiresScale = true;
    /// <summary>
    /// Reference resolution the layout was built for; makeMultiresolution scales by how far the
    /// real aspect ratio differs from DefaultScreenWidth / DefaultScreenHeight.
    /// </summary>
    public int DefaultScreenHeight = 640;
    public int DefaultScreenWidth = 960;

    private void Start()
    {

        Screen.orientation = ScreenOrientation.Landscape;
        if (cam == null)
        {
            // FindGameObjectWithTag returns null when nothing has the tag, so a scene without a
            // HUDCamera-tagged object throws here.
            cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
        }
        if (MultiresScale && MultiresPosition)
        {

            makeMultiresolution(true, true);
        }

        else if (MultiresPosition)
        {

            makeMultiresolution(false, true);

        }
        else if (MultiresScale)
        {

            makeMultiresolution(true, false);

        }

        // Read only after makeMultiresolution so the rest size includes the width stretch; reading
        // it earlier would make every release snap back to the unstretched width.
        px = transform.localScale.x;
        py = transform.localScale.y;
        render = GetComponent<SpriteRenderer>();
    }



   


    public void SetActive (bool s){
        isActive = s;
    }

    public bool GetActive(){
        return isActive;
    }

    public void SetDisable(bool s){
        disabled = s;
    }

    public bool isDisabled(){
        return disabled;
    }

    public void Normal(){
        if(hasTexture){
            render.sprite = texture1;
        }
    }

    public void Selected(){
        if(hasTexture){
            render.sprite = texture2;
        }
    }

    void Update()
    {

        if(isActive){
            // Mouse ray by default; the Android branch replaces it with one ray per touch.
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // Every touch is examined each frame, so different fingers can press different buttons
            // at once.
            if(Application.platform == RuntimePlatform.Android){
                for(int i = 0; i < Input.touchCount;i++)
                {

                    Touch touch = Input.GetTouch(i);
                    ray = cam.ScreenPointToRay(touch.position);
                    if(touch.phase == TouchPhase.Began)
                    {

                        if (Physics.Raycast (ray,out hit, 100)) {

                            // The touch path also requires the collider's tag to be Button, which
                            // the mouse path does not check.
                            if (hit.collider.tag == "Button" && hit.collider.transform == transform) {

                                selected = transform;
                                // Set even when disabled, so the matching release still clears the
                                // press state.
                                isTouchDown = true;
                                touchFinger = touch.fingerId;

                                if(!disabled){
                                    if(hasTexture){

                                        render.sprite = texture2;
                                    }


                                    iTween.ScaleTo (gameObject,
                                                    iTween.Hash ("x", px - offsetX, "y", py - offsetY,   "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                                    if(TouchDown_Click_Event!=null)
                                    {
                                        TouchDown_Click_Event(transform.gameObject);
                                    }
                                }
                            }
                        }


                    }
                    else if(touch.phase == TouchPhase.Ended)
                    {
                        // Only the finger that pressed can release the button; other fingers
                        // ending leave isTouchDown set.
                        if(isTouchDown && touch.fingerId == touchFinger){
                            isTouchDown = false;
                            if(!disabled){
                                iTween.ScaleTo (gameObject,
                                                iTween.Hash ("x", px, "y", py,  "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                                if(hasTexture){

                                    render.sprite = texture1;
                                }

                                if(TouchUp_Click_Event!=null)
                                {
                                    TouchUp_Click_Event(transform.gameObject);
                                }
                            }
                        }

                        // Cleared on any ended touch, whichever finger it was.
                        selected = null;
                    }

                }
            }else{

                // The ray length of 100 means only colliders within 100 units of the camera
                // register a press.
                if (Input.GetMouseButtonDown (0)) {

                    if (Physics.Raycast (ray,out hit, 100)) {

                        if (hit.collider.transform == transform) {

                            selected = transform;
                            isTouchDown = true;

                            if(!disabled){

                                if(hasTexture){

                                    render.sprite = texture2;
                                }


                                iTween.ScaleTo (gameObject,
                                                iTween.Hash ("x", px - offsetX, "y", py - offsetY,   "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                                if(TouchDown_Click_Event!=null)
                                {
                                    TouchDown_Click_Event(transform.gameObject);
                                }
                            }
                        }
                    }
                }


                // While held over the same object the pressed scale is reapplied each frame. The
                // release frame falls to the else branch because GetMouseButton is already false
                // then.
                if (Input.GetMouseButton (0) && selected && !disabled) {

                    if (Physics.Raycast (ray,out hit, 100)) {

                        if (selected == hit.collider.transform) {
                            if(isTouchDown){
                                if(hasTexture){


                                    render.sprite = texture2;
                                }

                                iTween.ScaleTo (gameObject,
                                                iTween.Hash ("x", px - offsetX, "y", py - offsetY,   "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            }else{
                                iTween.ScaleTo (gameObject,
                                                iTween.Hash ("x", px, "y", py,  "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            }
                        }
                    }




                      
                }
                else if (Input.GetMouseButtonUp (0)  && selected) {


                    // Release does not require the pointer to still be over the button; any
                    // mouse-up after a press ends it.
                    if(isTouchDown){
                        isTouchDown = false;
                        if(!disabled){
                            iTween.ScaleTo (gameObject,
                                            iTween.Hash ("x", px, "y", py,  "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                            if(hasTexture){

                                render.sprite = texture1;
                            }
                        }

                        // This raise sits outside the disabled check, so on the mouse path a
                        // disabled button still sends its release event although it sent no press
                        // event.
                        if(TouchUp_Click_Event!=null)
                        {
                            TouchUp_Click_Event(transform.gameObject);
                        }
                    }

                    selected = null;
                }
            }
        }

    }


    /// <summary>
    /// Multiplies x scale and/or x position by (DefaultScreenHeight / DefaultScreenWidth) *
    /// (Screen.width / Screen.height). With the 960x640 defaults on a 1280x720 screen the factor is
    /// 0.667 * 1.778 ≈ 1.185, so a scale of 1 becomes about 1.185; on a 960x640 screen the factor
    /// is 1. The parameters hide the fields of the same names, and y is left alone.
    /// </summary>
    public void makeMultiresolution(Boolean MultiresScale, Boolean MultiresPosition) {

        float resolotionWidth = Screen.width;
        float resolotionHeight = Screen.height;
        float imageWidth = transform.localScale.x;
        float imageHeight = transform.localScale.y;


        float changedImageWidth = ((imageWidth * DefaultScreenHeight) / DefaultScreenWidth) * (resolotionWidth / resolotionHeight);

        if (MultiresScale) {

            transform.localScale = new Vector3(changedImageWidth, transform.localScale.y, transform.localScale.z);

        }
        if (MultiresPosition) {

            float imageXCoord = transform.localPosition.x;

            // Same factor as the width, so a button at x = 3 moves to about 3.56 on that 1280x720
            // screen.
            float changedImageXCoord = (imageXCoord * DefaultScreenHeight) / DefaultScreenWidth * (resolotionWidth / resolotionHeight);
            transform.localPosition = new Vector3(changedImageXCoord, transform.localPosition.y, transform.localPosition.z);

        }



    }
}
