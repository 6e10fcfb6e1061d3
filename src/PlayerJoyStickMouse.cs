/*
 * A touch-or-mouse joystick. On Android and iOS the knob counts as held only in frames where some
 * touch hits its GUITexture, and it releases when that finger ends. Elsewhere, a mouse press on
 * the knob latches it until the button comes up. While held, the knob is pulled toward the input
 * within maxJoyDelta. The player then turns by the horizontal push and walks along its facing, or
 * backs up at a fixed rate when the knob sits low.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour {

    public float playerSpeed = 0.5f;
    public float maxJoyDelta = 0.05f;
    public Transform player;
    public bool isMovingBackWard;
    public GameObject MainCamera;
    private Vector3 joystickOrigionalpos;
    private Vector3 joyDelta;
    private Transform joyTrans;
    private bool isJoyStickTouched;
    float distanceSpeed;
    private string[] AnimationClipsIdle, AnimationClipsWalk;
    Vector3 TouchPosition;
    CharacterController controller;
    AudioScript mAudioScript;
    float speed=1.0f;
    int animIndex = 3;
    /// <summary>
    /// fingerId of the touch that last hit the knob, or -1; only that finger's Ended phase releases
    /// the joystick.
    /// </summary>
    int fingerId = -1;

    void Start() {
        joyTrans = transform;
        joystickOrigionalpos = transform.position;
        AnimationClipsIdle = new string[] { "idle", "idle", "idle", "idle", "idle", "idle" };
        AnimationClipsWalk = new string[] { "walk", "walk", "run" };
 }

    void Update() {
        player = GameObject.FindWithTag("Player").transform;
        controller = player.GetComponent<CharacterController>();

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            // Cleared every frame, so on mobile the joystick stays held only while a touch keeps
            // hitting the knob texture; the first touch that hits supplies the position.
            isJoyStickTouched = false;
            for (int i = 0; i < Input.touchCount; i++) {
                if (guiTexture != null) {
                    if (guiTexture.HitTest(Input.GetTouch(i).position) && isJoyStickTouched == false) {
                        TouchPosition = Input.GetTouch(i).position;
                        isJoyStickTouched = true;
                        fingerId = Input.GetTouch(i).fingerId;
                    }
                }
                // Checked after the hit test in the same pass, so a latched finger that ends this
                // frame releases the joystick even if it was just hit.
                if (Input.GetTouch(i).phase == TouchPhase.Ended) {
                    if (Input.GetTouch(i).fingerId == fingerId) {
                        isJoyStickTouched = false;
                        joyTrans.position = joystickOrigionalpos;
                        fingerId = -1;
                        StaticVariables.isHorseMoving = false;
                        runIdleAnim();
                    }
                }
            }
        }
        else {
            if (Input.GetMouseButtonDown(0)) {
                if (guiTexture != null && guiTexture.HitTest(Input.mousePosition)) {
                    isJoyStickTouched = true;
                }
            } else if (Input.GetMouseButtonUp(0)) {
                // A mouse release resets the knob wherever the pointer is, while the press must
                // land on the knob.
                isJoyStickTouched = false;
                joyTrans.position = joystickOrigionalpos;
                StaticVariables.isHorseMoving = false;
                runIdleAnim();
            }
        }
        if (isJoyStickTouched ) {
            joyTrans.position = moveJoyStick();
            moveHorseWithRotation();
            
        }
    }

    Vector3 moveJoyStick() {

        // Starts from the mouse position and, on mobile, replaces it with the stored touch, both
        // turned into screen fractions.
        float x = (Input.mousePosition.x / Screen.width);
        float y = (Input.mousePosition.y / Screen.height);
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
            x = TouchPosition.x / Screen.width;
            y = TouchPosition.y / Screen.height;
        }
        Vector3 posDelta = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x
                                                              , y - joystickOrigionalpos.y, 0), maxJoyDelta)
            + joystickOrigionalpos;
        joyDelta = new Vector3(-1 * (posDelta.y - joystickOrigionalpos.y),
                               0,
                               posDelta.x - joystickOrigionalpos.x);

        distanceSpeed = Vector3.Distance(posDelta, joystickOrigionalpos);
        // Reads the knob's previous-frame position, since the new one is assigned after this
        // method returns; below 0.11 the player backs up.
        if (joyTrans.position.y < 0.11) {
            isMovingBackWard = true;
        } else {
            isMovingBackWard = false;
        }
        // Tiers here are speed 0.5 below 0.04, 1.5 from 0.04 to 0.07, and 3 above; the default
        // maxJoyDelta of 0.05 keeps the distance at or under 0.05.
        if (distanceSpeed < 0.04 || isMovingBackWard == true) {
            speed = 0.5f; runWalkAnim(1);
        } else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07) {
            speed = 1.5f;runWalkAnim(0);
        } else if (distanceSpeed > 0.07) {
            speed = 3; runWalkAnim(2);
        }
        return posDelta;
    }

    public void runIdleAnim() {
        if (StaticVariables.isHorseAnimatingJumporRearUp == false) {
            player.animation.Play(AnimationClipsIdle[animIndex]);
            animIndex++;
            if (animIndex > 5) {
                animIndex = 1;
            }
        }
    }

    public void runWalkAnim(int walkIndex) {
        if (StaticVariables.isHorseAnimatingJumporRearUp == false) {
            player.animation.Play(AnimationClipsWalk[walkIndex]);
            
        }
    }

    public void moveHorseWithRotation() {
        if (StaticVariables.isStandAnimRunning == false) {
            // Rotation is applied per frame, not scaled by Time.deltaTime: a full 0.05 sideways
            // push at speed 1.5 turns 0.75 degrees each frame.
            player.Rotate(player.up * joyDelta.z * speed * 10);
            // Backing up ignores playerSpeed and speed and moves 20 units per second; forward
            // motion is playerSpeed * speed per second, which is 0.75 with the default playerSpeed
            // at speed 1.5.
            if (isMovingBackWard) {
                controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * 20 * -1));
            } else {
                controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed));
            }
            StaticVariables.isHorseMoving = true;
        }
       
    }
}
