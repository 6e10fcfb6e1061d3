/*
 * Moves the player with an on-screen touch joystick whose knob is this object's GUITexture,
 * positioned in screen fractions from 0 to 1. Update latches a finger that hits the knob and pulls
 * the knob toward it, within maxJoyDelta of its start. The offset then turns and walks the player,
 * and lifting all touches puts the knob back and plays idle. Shared StaticVariables flags pause
 * input, report touch and movement, and block clips while another animation runs.
 */
using UnityEngine;

public class PlayerJoyStick : MonoBehaviour {

    public float playerSpeed = 0.5f;
    public float maxJoyDelta = 0.05f;
    public Transform player;
    /// <summary>
    /// fingerId of the latched touch, or -1 when none is held.
    /// </summary>
    int touchToWatch = -1;
    CharacterController controller;
    float speed = 1.0f;
    public GameObject MainCamera;
    bool isMovingBackWard;
    private Vector3 joystickOrigionalpos;
    private Vector3 joyDelta;
    private Transform joyTrans;
    private bool isJoyStickTouched;
    float distanceSpeed;
    /// <summary>
    /// Index of the next idle clip; it starts at 3, and runIdleAnim cycles it through 1 to 5.
    /// </summary>
    int animIndex = 3;
    private string[] AnimationClipsIdle, AnimationClipsWalk;

    AudioScript mAudioScript;
    void Start() {
        joyTrans = transform;
        joystickOrigionalpos = transform.position;
        AnimationClipsIdle = new string[] { "idle", "idle", "idle", "idle", "idle", "idle" };
        AnimationClipsWalk= new string[] {"walk","walk","run"};
        
    }

    void Update() {

        player = GameObject.FindWithTag("Player").transform;
        controller = player.gameObject.GetComponent<CharacterController>();
        if (StaticVariables.game_Pause == false) {
            // Latches the first touch that hits the joystick and keeps its finger until all touches
            // end.
            if ((Input.touchCount > 0) && !isJoyStickTouched) {
                for (int i = 0; i < Input.touchCount; i++) {

                    if (guiTexture != null) {
                        if (guiTexture.HitTest(Input.GetTouch(i).position)) {
                            isJoyStickTouched = true;
                            StaticVariables.isTouch = true;
                            touchToWatch = Input.GetTouch(i).fingerId;

                            break;

                        }
                    }
                }
            } else if ((Input.touchCount == 0) && isJoyStickTouched) {
                isJoyStickTouched = false;
                StaticVariables.isTouch = false;
                joyTrans.position = joystickOrigionalpos;
                touchToWatch = -1;
                StaticVariables.isHorseMoving = false;
                runIdleAnim();
            }
            if (isJoyStickTouched && Input.touchCount > 0) {
                // Only touch 0 is checked here: if it lies on the right half of the screen the
                // knob lets go and resets, but touchToWatch and StaticVariables.isTouch keep their
                // values until all touches end.
                if (Input.GetTouch(0).position.x < Screen.width / 2) {
                    joyTrans.position = moveJoyStick();
                    moveHorseWithRotation();
                } else {
                    isJoyStickTouched = false;
                    joyTrans.position = joystickOrigionalpos;
                    runIdleAnim();
                }

            }
        }
    }
    Vector3 moveJoyStick() {
        // Follows the latched finger, or touch 0 once that finger has lifted.
        Touch watched = Input.GetTouch(0);
        for (int i = 0; i < Input.touchCount; i++) {
            if (Input.GetTouch(i).fingerId == touchToWatch) {
                watched = Input.GetTouch(i);
            }
        }
        float x = (watched.position.x / Screen.width);
        float y = (watched.position.y / Screen.height);
        // The offset from the start is clamped to maxJoyDelta: with a start of (0.1, 0.1) and a
        // finger at (0.2, 0.1), the 0.1 offset shrinks to 0.05 and the knob sits at (0.15, 0.1).
        Vector3 posDelta = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x
                                                              , y - joystickOrigionalpos.y, 0), maxJoyDelta)
            + joystickOrigionalpos;
        // joyDelta.x is the negated vertical push and joyDelta.z the horizontal push, so the
        // example gives (0, 0, 0.05).
        joyDelta = new Vector3(-1 * (posDelta.y - joystickOrigionalpos.y),
                               0,
                               posDelta.x - joystickOrigionalpos.x);

        distanceSpeed = Vector3.Distance(posDelta, joystickOrigionalpos);
        // Reads the knob position from the previous frame, since the new one is assigned only
        // after this method returns.
        if(joyTrans.position.y<0.11){
            isMovingBackWard = true;
        }else{
            isMovingBackWard = false;
        }
        // Tiers: below 0.04 gives speed 1, 0.04 to 0.07 gives speed 2 with walk, and above 0.07
        // gives speed 3 with run. With the default maxJoyDelta of 0.05 the distance never exceeds
        // 0.05, so the run tier needs a larger maxJoyDelta.
        if (distanceSpeed < 0.04 || isMovingBackWard == true) {
            speed = 1; runWalkAnim(1);
        } else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07) {
            speed = 2; runWalkAnim(0);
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
            // Yaw changes by joyDelta.z * speed * 10 degrees each frame. Pushing the knob up makes
            // joyDelta.x negative, which the trailing -1 turns into forward motion: a 0.05 push at
            // speed 2 with playerSpeed 0.5 moves 0.75 units per second.
            player.Rotate(player.up * joyDelta.z * speed * 10);
            controller.Move(((player.forward * joyDelta.x) -
                                              (player.right * joyDelta.z))
                                              * playerSpeed * Time.deltaTime * -1 * speed * 15);
            StaticVariables.isHorseMoving = true;
        }
    }
}
