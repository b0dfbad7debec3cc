/*
 * Turns player input from keys, mouse pointer, on-screen sticks or a gamepad, together with orders
 * from registered Controller objects, into per-frame drive, turn, throttle, aim, fire, boost, beam
 * and block-rotation values for the Tank on the same object. Each Update resets most of these
 * outputs, lets controllers write them in priority order until one claims the frame, then
 * publishes them through the control events, with drive and turn scaled by throttle. Public
 * helpers such as DriveToDestination, FaceDirection, AimAtTarget, FireWeapons and FireBoosters let
 * a controller or the input readers write those outputs, and PlayerInput dispatches on controlMode
 * to one input reader. Pointer mode keeps two projector instances, for the destination marker and
 * the attack crosshair, which CheckCreateProjectors creates and destroys each Update.
 * Double-clicking a friendly tank through OnMouseEvent can hand player control to it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tank controller logic shared between human player and computer players
/// </summary>
[RequireComponent(typeof(Tank))]
public class TankControl : MonoBehaviour, PointerControl.MouseEventConsumer
{
    /// <summary>
    /// Each member is a distinct bit, so GetKeys can OR any mix of pressed inputs into one value;
    /// None, being zero, means nothing is pressed.
    /// </summary>
    [System.FlagsAttribute]
    public enum ControlInput
    {
        None = 0,

        MoveLeft			= 1 << 0,
        MoveRight			= 1 << 1,
        MoveForward			= 1 << 2,
        MoveBack			= 1 << 3,
        Boost				= 1 << 4,

        AimLeft				= 1 << 5,
        AimRight			= 1 << 6,
        AimUp				= 1 << 7,
        AimDown				= 1 << 8,
        Fire				= 1 << 9,

        CamRotateLeft		= 1 << 10,
        CamRotateRight		= 1 << 11,

        Beam                = 1 << 12,

        BlockRotateLeft     = 1 << 13,
        BlockRotateRight    = 1 << 14,

        CamZoomIn		    = 1 << 15,
        CamZoomOut		    = 1 << 16,
    }

    /// <summary>
    /// Selects which reader PlayerInput runs, and Pointer is the only mode in which
    /// CheckCreateProjectors keeps the projector instances.
    /// </summary>
    [System.Serializable]
    public enum InputMode
    {
        Keys,
        Pointer,
        Stick,
        Swipe,
        GamepadCamRel,
        GamepadTankRel,
    }

    public enum Type
    {
        Player,
        NetworkPlayer,
        AI
    }

    /// <summary>
    /// Limits DriveToDestination: ForwardOnly never reverses and turns in place whenever the target
    /// is outside the forward cone, while ReverseOnly never drives forwards and flips the in-place
    /// turn direction.
    /// </summary>
    public enum DriveRestriction
    {
        None,
        ForwardOnly,
        ReverseOnly
    }

    /// <summary>
    /// Update asks registered controllers in descending GetPriority order; Control writes outputs
    /// through this TankControl and returns true to stop lower-priority controllers from running
    /// that frame.
    /// </summary>
    public interface Controller
    {
        int GetPriority();
        bool Control(TankControl tankControl);
    }

    /// <summary>
    /// Sampled with a ratio rather than raw degrees: FaceDirection passes the angle divided by
    /// fullThrottleAngularRange and DriveToDestination passes a distance and angle blend, so an x
    /// value of 1 means full range.
    /// </summary>
    [Tooltip("Throttle vs angular difference between current heading and target heading")]
    public AnimationCurve throttleProfile;

    [Tooltip("Projector prefab for destination movement target")]
    public Transform targetProjector;

    [Tooltip("Projector for aiming at targets in player quasimode")]
    public Transform crosshairProjector;

    /// <summary>
    /// Distance at which DriveToDestination's distance ratio reaches 1; with the default 5, a
    /// target 10 units away gives a ratio of 2 before the curve is applied.
    /// </summary>
    [Tooltip("Tank radius for throttle control")]
    public float fullThrottleRange = 5;

    /// <summary>
    /// Divisor turning a heading error in degrees into a curve input; with 45, a 90 degree error
    /// gives 2.
    /// </summary>
    [Tooltip("Angular difference for full throttle")]
    public float fullThrottleAngularRange = 45;

    /// <summary>
    /// Horizontal distance under which DriveToDestination reports arrival; it compares squared
    /// lengths, so 2 means within 2 units.
    /// </summary>
    [Tooltip("targetReachedTolerance: default maximum tolerance for destination tracking")]
    public float targetReachedTolerance = 2;

    /// <summary>
    /// The four turn tolerances split the 0 to 180 degree heading error into five bands in
    /// DriveToDestination; with the defaults these are below 20, 20 to 45, 45 to 135, 135 to 160,
    /// and 160 upwards.
    /// </summary>
    [Tooltip("outerAngularTolerance: maximum angular difference in degrees to be considered on-track when moving forwards")]
    public float turnToleranceOuter = 45;

    [Tooltip("innerAngularTolerance: maximum angular difference in degrees to be considered to be poitning at target when moving forwards")]
    public float turnToleranceInner = 20;

    [Tooltip("turnToleranceOuterReverse: maximum angular difference in degrees to be considered on-track when moving backwards")]
    public float turnToleranceOuterReverse = 45;

    [Tooltip("innerAngularTolerance: maximum angular difference in degrees to be considered to be poitning at target when moving backwards")]
    public float turnToleranceInnerReverse = 20;

    [Tooltip("Split powered turns - fraction of wheels which power turns on the inside of the turn")]
    public float poweredTurnInsideWheel = 0.2f;

    [Tooltip("How high the projectors should hover off the ground")]
    public float projectorHeight = 4;

    /// <summary>
    /// Multiplied by Screen.width both for the ring radius drawn in OnGUI and for the maximum fake
    /// stick deflection; at 1000 pixels wide the default gives 100 pixels.
    /// </summary>
    [Tooltip("Stick control ring size proportion of screen width")]
    public float stickRadius = 0.1f;

    [Tooltip("Inner ball size, proportion of screen width")]
    public float stickRadiusInner = 0.07f;

    /// <summary>
    /// Only x and y are used, scaled by screen width and height respectively; the aiming pad
    /// mirrors x onto the right side.
    /// </summary>
    [Tooltip("Default stick starting position proportion of screen diagonals from respective screen corner")]
    public Vector3 stickDefaultScreenPosLeft = new Vector3(0.25f, 0.75f);

    [Tooltip("Texture for normal stick state")]
    public Texture stickTexture;

    [Tooltip("Texture for filled stick state")]
    public Texture stickTextureFilled;

    [Tooltip("Speed of manual camera rotation")]
    public float spinSpeedManual = 4;

    [Tooltip("Rate of manual camera zoom steps in and out of overview mode")]
    public float zoomStepManual = 1;

    /// <summary>
    /// Kept sorted highest priority first by AddController, so Update can stop at the first
    /// controller that returns true.
    /// </summary>
    List<Controller> allControllers = new List<Controller>();

    /// user input type and function triggers
    public InputMode controlMode { get; set; }
    public Type controlType { get; set; }
    public ObjectTypes targetType {get; set;}

    private Tank tank;
    /// <summary>
    /// Counts down in Update; while it is positive, a further qualifying left press in OnMouseEvent
    /// is treated as a double click.
    /// </summary>
    private float tankSelectDoubleTapTimer;

    // Control outputs
    private float driveControl;
    private float turnControl;
    private float throttle;
    private int aimControlManual;
    private Quaternion aimOrientation;
    private int fireControl;
    private bool boostControl;
    private bool beamControl;

    private int blockRotationControl;

    /// <summary>
    /// Set only by AimAtTarget; a zero radius in a frame means no targeted aim and suppresses
    /// targetedAimFireEvent.
    /// </summary>
    private Vector3 targetPositionWorld;
    private float targetRadiusWorld;

    // Control event triggers
    public event System.Action<float,float> driveControlEvent;
    public event System.Action<bool> boostControlEvent;
    public event System.Action<bool> beamControlEvent;
    public event System.Action<int,int> manualAimFireEvent;
    public event System.Action<Vector3, float> targetedAimFireEvent;
    public event System.Action<int> rotateBlockControlEvent;

    // Right-click aimed projectors
    private Transform targetProjectorInstance;
    private Transform crosshairProjectorInstance;
    /// <summary>
    /// waitingToAttackTank is the tank under the pointer while the left button is held; it becomes
    /// attackingTank only on release while still over it.
    /// </summary>
    private Tank waitingToAttackTank;
    private Tank attackingTank;

    // left-click target moved projector
    private bool touchDownMoving;
    /// <summary>
    /// touchDownMoving is true while dragging a destination; touchReleasedMoving keeps the tank
    /// driving to destinationWorldPos after release until arrival.
    /// </summary>
    private bool touchReleasedMoving;
    private Vector3 destinationWorldPos;

    // Mobile stuck location memory (for analogue stick mode)
    private bool stickMovement;
    private bool stickAimFire;
    /// <summary>
    /// Restarts at the globals double tap delay each time the movement stick becomes active;
    /// activating again before it runs out latches stickBoostHeld until the stick goes idle.
    /// </summary>
    private float boostDoubleTapTimer;
    private bool moveStickPrevious;
    private bool stickBoostHeld;
    

    /// <summary>
    /// Wraps Unity input axes for one joystick slot; Init builds the axis names that the getters
    /// read, and the readers in TankControl check valid before calling them.
    /// </summary>
    public class GamepadInput
    {
        string leftStickH;        
        string leftStickV;
        string rightStickV;
        string rightStickH;
        
        string bumperL;
        string bumperR;

        string buttonA;
        string buttonB;
        string buttonX;
        string buttonY;

        public bool valid { get; private set; }

        public void Init(int number)
        {
            // An out-of-range index leaves valid false and the name fields unset.
            valid = number >= 0 && number < 4;

            if(!valid)
                return;

            leftStickH = string.Format("J{0}Horiz", number);
            leftStickV = string.Format("J{0}Vert", number);

            rightStickH = string.Format("J{0}Horiz2", number);
            rightStickV = string.Format("J{0}Vert2", number);

            bumperR = string.Format("J{0}Trigger", number);

            buttonA = string.Format("J{0}A", number);
            buttonB = string.Format("J{0}B", number);
        }
        
        public Vector2 GetLeftStick()
        {
            // The vertical axis is negated; GamepadInputTankRelative then uses positive y as
            // forward drive.
            return new Vector2(Input.GetAxis(leftStickH), -Input.GetAxis(leftStickV));
        }

        public Vector2 GetRightStick()
        {
            return new Vector2(Input.GetAxis(rightStickH), -Input.GetAxis(rightStickV));
        }

        public bool GetButtonA()
        {
            // Buttons are read as raw axes, so any nonzero value counts as pressed.
            return Input.GetAxisRaw(buttonA) != 0.0f;
        }

        public bool GetButtonB()
        {
            return Input.GetAxisRaw(buttonB) != 0.0f;
        }

        public bool GetBumperR()
        {
            return Input.GetAxisRaw(bumperR) != 0.0f;
        }
    }

    private GamepadInput gamepadInput = new GamepadInput();

    private Vector3 movementDownPos = Vector3.zero;
    private Vector3 movementTouchPos = Vector3.zero;        
    private Vector3 aimingDownPos = Vector3.zero;
    private Vector3 aimingTouchPos = Vector3.zero;

    private Vector3 fakeMoveInput = Vector3.zero;
    private Vector3 fakeAimInput = Vector3.zero;

    static TankControl()
    {
        // Runs once for the type before first use, registering TankControl with PointerControl's
        // static mouse events.
        PointerControl.RegisterStaticMouseEvents<TankControl>(false);
    }

    public void AddController(Controller controller)
    {
        allControllers.Add(controller);
        // Sorting after every add keeps the list in descending priority, since y minus x puts
        // larger values first; List.Sort is not stable, so controllers of equal priority have no
        // guaranteed order.
        allControllers.Sort((Controller x, Controller y) => { return y.GetPriority() - x.GetPriority(); });
    }

    public void RemoveController(Controller controller)
    {
        // Must not be called from inside a Controller.Control call, because Update's foreach over
        // allControllers throws if the list changes while it iterates; the same holds for
        // AddController.
        allControllers.Remove(controller);
    }

    private ControlInput GetKeys()
    {
        ControlInput keys = ControlInput.None;

        // While the debug camera is active every key reads as released, so the tank ignores
        // keyboard input.
        if (Singleton.Manager<CameraManager>.inst.IsCurrent<DebugCamera>())
            return keys;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.Fire))
            keys |= ControlInput.Fire;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.AimLeft))
            keys |= ControlInput.AimLeft;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.AimRight))
            keys |= ControlInput.AimRight;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.AimUp))
            keys |= ControlInput.AimUp;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.AimDown))
            keys |= ControlInput.AimDown;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.MoveForward))
            keys |= ControlInput.MoveForward;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.MoveBack))
            keys |= ControlInput.MoveBack;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.MoveLeft))
            keys |= ControlInput.MoveLeft;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.MoveRight))
            keys |= ControlInput.MoveRight;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.Boost))
            keys |= ControlInput.Boost;
        
        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.Beam))
            keys |= ControlInput.Beam;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.CamRotateLeft))
            keys |= ControlInput.CamRotateLeft;

        if (Singleton.Manager<ManInput>.inst.GetButton(ControlInput.CamRotateRight))
            keys |= ControlInput.CamRotateRight;

        // Block rotation uses GetButtonDown, so a held key yields one step on the frame it goes
        // down, unlike the held movement and aim inputs.
        if (Singleton.Manager<ManInput>.inst.GetButtonDown(ControlInput.BlockRotateLeft))
            keys |= ControlInput.BlockRotateLeft;
        
        if (Singleton.Manager<ManInput>.inst.GetButtonDown(ControlInput.BlockRotateRight))
            keys |= ControlInput.BlockRotateRight;

        // The raw wheel delta is rounded, so a delta of magnitude 0.5 or less gives no zoom; a
        // positive result zooms in and a negative one zooms out.
        int mouseScroll = Mathf.RoundToInt(Input.GetAxisRaw("Mouse ScrollWheel"));
        if (mouseScroll > 0)
            keys |= ControlInput.CamZoomIn;
        else if (mouseScroll < 0)
            keys |= ControlInput.CamZoomOut;

        return keys;
    }

    private void KeyInput()
    {
        ControlInput keys = GetKeys();

        float camSpin = 0;
        // Opposing keys cancel: holding both rotate keys gives zero spin, and left alone gives a
        // positive spin.
        camSpin += keys.Test(ControlInput.CamRotateLeft) ? 1 : 0;
        camSpin += keys.Test(ControlInput.CamRotateRight) ? -1 : 0;

        TankCamera.inst.ManualSpin(camSpin * spinSpeedManual);

        float camZoom = 0;
        // Zooming in sends a negative step to ManualZoom and zooming out a positive one.
        camZoom += keys.Test(ControlInput.CamZoomIn) ? -1 : 0;
        camZoom += keys.Test(ControlInput.CamZoomOut) ? 1 : 0;

        TankCamera.inst.ManualZoom(camZoom * zoomStepManual);


        boostControl = keys.Test(ControlInput.Boost);

        // Both axes start at zero, so opposite keys cancel to 0 and a single key gives exactly
        // plus or minus 1.
        driveControl = turnControl = 0.0f;

        if (keys.Test(ControlInput.MoveForward)) driveControl++;
        if (keys.Test(ControlInput.MoveBack)) driveControl--;
        if (keys.Test(ControlInput.MoveLeft)) turnControl++;
        if (keys.Test(ControlInput.MoveRight)) turnControl--;

        throttle = 1.0f;

        // Left gives -1 and right +1 for manual aim, the opposite sign from the left-positive
        // turnControl.
        aimControlManual = (keys.Test(ControlInput.AimLeft) ? -1 : 0) + (keys.Test(ControlInput.AimRight) ? 1 : 0);

        fireControl = keys.Test(ControlInput.Fire) ? 1 : 0;

        beamControl = keys.Test(ControlInput.Beam);

        blockRotationControl = 0;
        blockRotationControl += keys.Test(ControlInput.BlockRotateLeft) ? -1 : 0;
        blockRotationControl += keys.Test(ControlInput.BlockRotateRight) ? 1 : 0;
    }

    private void PointerInput()
    {
        // The ground point under the pointer, replaced by a tank's bounds centre when the pointer
        // is over a block attached to a tank.
        Vector3 targetPosition = Singleton.Manager<PointerControl>.inst.targetPosition;

        TankBlock tankBlock = null;
        Tank tankTarget = null;

        if (Singleton.Manager<PointerControl>.inst.targetObject)
            tankBlock = Singleton.Manager<PointerControl>.inst.targetObject.GetComponent<TankBlock>();

        if (tankBlock && tankBlock.tank)
        {
            tankTarget = tankBlock.tank;
            targetPosition = tankTarget.boundsCentreWorld;
        }

        // The down, up and held checks run in this order within one frame, so a fresh press is
        // also handled by the held branch below on the same frame.
        if (Input.GetMouseButtonDown(0))
        {
            // Pressing on a tank arms an attack and shows the crosshair, while pressing elsewhere
            // starts dragging a destination; both projector instances must exist, which
            // CheckCreateProjectors ensures in Pointer mode.
            if (tankTarget)
            {
                waitingToAttackTank = tankTarget;
                attackingTank = null;
                crosshairProjectorInstance.gameObject.SetActive(true);
                crosshairProjectorInstance.transform.position = targetPosition + new Vector3(0, projectorHeight, 0);
            }
            else
            {
                targetProjectorInstance.gameObject.SetActive(true);
                touchDownMoving = true;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Releasing while still over the armed tank makes it the attack target; releasing
            // after a drag keeps the tank driving toward the last dragged point.
            if (waitingToAttackTank)
            {
                attackingTank = waitingToAttackTank;
            }
            else if (touchDownMoving)
            {
                touchReleasedMoving = true;
            }

            waitingToAttackTank = null;
            touchDownMoving = false;
        }
        if (Input.GetMouseButton(0))
        {
            if (waitingToAttackTank)
            {
                // Moving off the armed tank cancels the attack and hides the crosshair, so a later
                // release does nothing.
                if (tankTarget != waitingToAttackTank)
                {
                    waitingToAttackTank = null;
                    crosshairProjectorInstance.gameObject.SetActive(false);
                }
                else
                {
                    crosshairProjectorInstance.transform.position = targetPosition + new Vector3(0, projectorHeight, 0);
                }
            }
            else if (touchDownMoving)
            {
                destinationWorldPos = targetPosition;

                // While dragging, the tank drives toward the point under the pointer, and the
                // arrival result is ignored until release.
                DriveToDestination(destinationWorldPos - tank.boundsCentreWorld, 1f);

                targetProjectorInstance.transform.position = destinationWorldPos + new Vector3(0, projectorHeight, 0);
            }
        }
        else if (touchReleasedMoving)
        {
            // After release the tank keeps driving each frame, and the destination marker hides
            // once DriveToDestination reports the tank within targetReachedTolerance.
            if (DriveToDestination(destinationWorldPos - tank.boundsCentreWorld, 1f))
            {
                // controller believes we've reached our destination
                touchReleasedMoving = false;
                targetProjectorInstance.gameObject.SetActive(false);
            }
        }

        if (attackingTank)
        {
            Vector3 targetPos = attackingTank.boundsCentreWorld;
            // The aim radius is the attacked tank's horizontal bounds radius floored at 0.5, so
            // targeted aim always gets a nonzero radius and the event in Update fires.
            AimAtTarget(targetPos, Mathf.Max(attackingTank.blockBounds.GetRadiusXZWorld(attackingTank.trans), 0.5f));
            crosshairProjectorInstance.transform.position = targetPos + new Vector3(0, projectorHeight, 0);
        }
        else if (!waitingToAttackTank)
        {
            crosshairProjectorInstance.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Emulates a touch stick from keys. Pressed directions offset a fake touch from downPos,
    /// opposite keys cancel to zero, and the offset is rescaled to exactly the stick radius so
    /// diagonals are no longer than straight moves. The result eases 15 percent of the way from
    /// currentInput on each call. For example, at 1000 pixels wide with radius 0.1, holding up
    /// gives (0,-15) on the first call and (0,-27.75) on the second; with nothing pressed the value
    /// eases back toward zero.
    /// </summary>
    private Vector3 FakeStickInput( Vector3 downPos, Vector3 currentInput, ControlInput up, ControlInput down, ControlInput left, ControlInput right )
    {
        ControlInput keys = GetKeys();

        Vector3 fakeInput = Vector3.zero;

        if (keys.Test(up) ||
            keys.Test(down) ||
            keys.Test(left) ||
            keys.Test(right))
        {
            Vector3 fakeTouch = downPos;

            if (keys.Test(up)) fakeTouch.y -= stickRadius * Screen.width;
            if (keys.Test(down)) fakeTouch.y += stickRadius * Screen.width;
            if (keys.Test(left)) fakeTouch.x -= stickRadius * Screen.width;
            if (keys.Test(right)) fakeTouch.x += stickRadius * Screen.width;

            fakeInput = ( fakeTouch - downPos ).normalized * stickRadius * Screen.width;
        }

        return Vector3.Lerp(currentInput, fakeInput, 0.15f);
    }

    /// <summary>
    /// index is a joystick slot; outside 0 to 3 the gamepad readers do nothing.
    /// </summary>
    public void SetControllerIndex(int index)
    {
        gamepadInput.Init(index);
    }

    private void GamepadInputCameraRelative()
    {
        if(!gamepadInput.valid)
            return;

        if (Globals.inst.m_DisableControllers)
            return;

        // Only the camera's yaw is kept, so stick directions map onto the ground plane relative to
        // the view regardless of camera pitch.
        Quaternion cameraRotation = Quaternion.Euler(new Vector3(0f, Camera.main.transform.rotation.eulerAngles.y, 0f));
        Matrix4x4 moveWithAngle = Matrix4x4.identity;
        moveWithAngle.SetTRS(Vector3.zero, cameraRotation, Vector3.one);

        Vector2 leftStickAsDirection = gamepadInput.GetLeftStick();

        // The stick vector is scaled by 5, so full deflection is a target 5 units away; below 0.4
        // of full deflection the target falls inside the default 2-unit arrival tolerance, and
        // DriveToDestination returns without setting any output.
        DriveToDestination(moveWithAngle.MultiplyVector(new Vector3(leftStickAsDirection.x, 0f, leftStickAsDirection.y)) * 5f, 1f);
        // Overwrites the throttle DriveToDestination just computed from the curve with the raw
        // stick deflection.
        throttle = Mathf.Clamp( leftStickAsDirection.magnitude, 0f, 1f );

        fireControl = gamepadInput.GetBumperR() ? 1 : 0;
        boostControl = gamepadInput.GetButtonA();

        TankCamera.inst.ManualSpin(gamepadInput.GetRightStick().x * spinSpeedManual);
    }

    private void GamepadInputTankRelative()
    { 
        if(!gamepadInput.valid)
            return;

        Vector2 leftStick = gamepadInput.GetLeftStick();

        // Stick y drives forward and back, and x is negated because turnControl is positive to the
        // left.
        driveControl = leftStick.y;
        turnControl = -leftStick.x;
        throttle = 1.0f;

        fireControl = gamepadInput.GetBumperR() ? 1 : 0;
        boostControl = gamepadInput.GetButtonA();
        beamControl = gamepadInput.GetButtonB();

        TankCamera.inst.ManualSpin(gamepadInput.GetRightStick().x * spinSpeedManual);
    }

    private void GamepadInputTankRelativeCombine()
    {
        if (!gamepadInput.valid)
            return;

        if (Globals.inst.m_DisableControllers)
            return;

        Vector2 leftStick = gamepadInput.GetLeftStick();

        // Merges with the key values KeyInput already wrote: the sign of the sum picks the
        // direction, then the larger or smaller value wins. For example, keys 1 and stick -0.4 sum
        // to 0.6 and give 1; keys 0 and stick -0.4 give -0.4; and an exact cancel such as 1 and -1
        // takes the minimum, -1.
        driveControl = leftStick.y + driveControl > 0f ? Mathf.Max( leftStick.y, driveControl) : Mathf.Min(leftStick.y, driveControl);
        turnControl = -leftStick.x + turnControl > 0f ? Mathf.Max(-leftStick.x, turnControl) : Mathf.Min( -leftStick.x, turnControl );
        throttle = 1.0f;

        // Buttons merge by OR, so either keys or gamepad can fire, boost or beam.
        fireControl = Mathf.Max(fireControl, gamepadInput.GetBumperR() ? 1 : 0);
        boostControl = boostControl || gamepadInput.GetButtonA();
        beamControl = beamControl || gamepadInput.GetButtonB();

        TankCamera.inst.ManualSpin(gamepadInput.GetRightStick().x * spinSpeedManual);
    }

    private void StickInput()
    {
        stickMovement = false;
        stickAimFire = false;

        // Both pads are anchored at fixed screen points each frame and moved only by
        // FakeStickInput's keyboard emulation.
        movementDownPos = new Vector3(stickDefaultScreenPosLeft.x * Screen.width, stickDefaultScreenPosLeft.y * Screen.height, 0);
        fakeMoveInput = FakeStickInput(movementDownPos, fakeMoveInput, ControlInput.MoveForward, ControlInput.MoveBack, ControlInput.MoveLeft, ControlInput.MoveRight);
        // A deflection under 2 percent of screen width counts as idle, which absorbs the tail of
        // the easing after the keys are released.
        stickMovement = fakeMoveInput.magnitude > 0.02f * Screen.width;
        movementTouchPos = movementDownPos + (stickMovement ? fakeMoveInput : Vector3.zero);

        Quaternion cameraRotation = Quaternion.Euler(new Vector3(0f, Camera.main.transform.rotation.eulerAngles.y, 0f));
        Matrix4x4 moveWithAngle = Matrix4x4.identity;
        moveWithAngle.SetTRS(Vector3.zero, cameraRotation, Vector3.one);

        aimingDownPos = new Vector3(stickDefaultScreenPosLeft.x * Screen.width, stickDefaultScreenPosLeft.y * Screen.height, 0);
        // Mirrored across the screen width so that the aiming pad sits on the right.
        aimingDownPos.x = Screen.width - aimingDownPos.x;

        fakeAimInput = FakeStickInput(aimingDownPos, fakeAimInput, ControlInput.AimUp, ControlInput.AimDown, ControlInput.AimLeft, ControlInput.AimRight);
        stickAimFire = fakeAimInput.magnitude > 0.02f * Screen.width;
        aimingTouchPos = aimingDownPos + (stickAimFire ? fakeAimInput : Vector3.zero);

        if (stickMovement)
        {
            Vector3 direction = movementTouchPos - movementDownPos;

            // Screen y is negated into world z, so the fake touch moving to lower y for up becomes
            // forward movement relative to the camera yaw.
            DriveToDestination(moveWithAngle.MultiplyVector(new Vector3(direction.x, 0f, -direction.y)), 1f);
            // Deflection over the stick radius sets throttle, so 50 of 100 pixels gives 0.5;
            // FakeStickInput never exceeds the radius, so the clamp keeps it within 0 to 1.
            throttle = Mathf.Clamp(direction.magnitude / (stickRadius * Screen.width), 0f, 1f);

            d.Assert( throttle >= 0.0f && throttle <= 1.0f, new object[] { direction, stickRadius } );
        }

        if (stickAimFire)
        {
            Vector3 direction = aimingTouchPos - aimingDownPos;

            if (direction != Vector3.zero)
            {
                // The aim point is the tank centre offset by the pixel deflection taken as world
                // units, so only its direction matters; any active aim stick also fires.
                AimAtTarget(tank.boundsCentreWorld + moveWithAngle.MultiplyVector(new Vector3(direction.x, 0f, -direction.y)), 1f);
            }

            fireControl = 1;
        }

        // boost handling
        if (boostDoubleTapTimer > 0.0f)
        {
            boostDoubleTapTimer -= Time.deltaTime;
        }

        // Acts only when stickMovement changes: becoming active inside the double tap window
        // latches boost, and becoming idle clears it.
        if (stickMovement != moveStickPrevious)
        {
            moveStickPrevious = stickMovement;
            if (stickMovement)
            {
                if (boostDoubleTapTimer > 0.0f)
                    stickBoostHeld = true;

                boostDoubleTapTimer = Singleton.instance.globals.doubleTapDelay;
            }
            else
                stickBoostHeld = false;
        }
        // Boost is suppressed while driveControl is exactly -1, so a latched boost does not apply
        // while DriveToDestination is reversing.
        if (stickBoostHeld && stickMovement && driveControl != -1.0f)
        {
            boostControl = true;
        }

    }

    /// <summary>
    /// Draws both pads in Stick mode, with an outer ring at each anchor and an inner knob at each
    /// touch point; the movement knob is filled while boost is latched.
    /// </summary>
    private void OnGUI()
    {
        if (controlMode != InputMode.Stick)
            return;

        float outerScaled = stickRadius * Screen.width;
        float innerScaled = stickRadiusInner * Screen.width;

        GUI.Label(new Rect(movementDownPos.x - outerScaled, movementDownPos.y - outerScaled, outerScaled * 2.0f, outerScaled * 2.0f), stickTexture);
        GUI.Label(new Rect(movementTouchPos.x - innerScaled, movementTouchPos.y - innerScaled, innerScaled * 2.0f, innerScaled * 2.0f), stickBoostHeld ? stickTextureFilled : stickTexture);

        GUI.Label(new Rect(aimingDownPos.x - outerScaled, aimingDownPos.y - outerScaled, outerScaled * 2.0f, outerScaled * 2.0f), stickTexture);
        GUI.Label(new Rect(aimingTouchPos.x - innerScaled, aimingTouchPos.y - innerScaled, innerScaled * 2.0f, innerScaled * 2.0f), stickTexture);
    }

    private void SwipeInput()
    {
    
    }

    /// <summary>
    /// Runs every Update: in Pointer mode it creates any missing projector instance hidden, and in
    /// other modes it destroys existing ones, so they are rebuilt on return to Pointer mode.
    /// </summary>
    private void CheckCreateProjectors()
    {
        if (controlMode == InputMode.Pointer)
        {
            if (!targetProjectorInstance)
            {
                targetProjectorInstance = Instantiate(targetProjector) as Transform;
                targetProjectorInstance.gameObject.SetActive(false);
            }

            if (!crosshairProjectorInstance)
            {
                crosshairProjectorInstance = Instantiate(crosshairProjector) as Transform;
                crosshairProjectorInstance.gameObject.SetActive(false);
            }

        }
        else
        {
            if (targetProjectorInstance)
            {
                Destroy(targetProjectorInstance.gameObject);
            }

            if (crosshairProjectorInstance)
            {
                Destroy(crosshairProjectorInstance.gameObject);
            }
        }
    }

    void Awake()
    {
        // Cached once; RequireComponent ensures a Tank is on the same object.
        tank = GetComponent<Tank>();
    }

    /// <summary>
    /// Projector instances are separate scene objects, so they are destroyed explicitly along with
    /// this component.
    /// </summary>
    void OnDestroy()
    {
        if (targetProjectorInstance)
        {
            Destroy(targetProjectorInstance.gameObject);
        }

        if (crosshairProjectorInstance)
        {
            Destroy(crosshairProjectorInstance.gameObject);
        }
    }

	/// <summary>
	/// Runs only the reader for the current controlMode and asserts a Player control type. In Keys
	/// mode the gamepad is merged after the keys, because GamepadInputTankRelativeCombine reads the
	/// values KeyInput wrote.
	/// </summary>
	public void PlayerInput()
    {
        d.Assert(controlType == Type.Player);

        if (controlMode == InputMode.Keys)
        {
            KeyInput();
            GamepadInputTankRelativeCombine();
        }
        else if (controlMode == InputMode.Pointer)
        {
            PointerInput();
        }
        else if (controlMode == InputMode.Stick)
        {
            StickInput();
        }
        else if (controlMode == InputMode.Swipe)
        {
            SwipeInput();
        }
        else if(controlMode == InputMode.GamepadCamRel)
        {
            GamepadInputCameraRelative();
        }
        else if (controlMode == InputMode.GamepadTankRel)
        {
            GamepadInputTankRelative();
        }
    }

    public float TestDriveControl()
    {
        return driveControl;
    }

    public float TestTurnControl()
    {
        return turnControl;
    }

    public int TestAimControl()
    {
        return aimControlManual;
    }

    public int TestFireControl()
    {
        return fireControl;
    }

    public bool TestBoostControl()
    {
        return boostControl;
    }

    public bool TestBeamControl()
    {
        return beamControl;
    }

    /// <summary>
    /// Reports whether any drive, aim, fire, boost or beam output is active; camera and block
    /// rotation inputs are not counted.
    /// </summary>
    public bool TestAnyControl()
    {
        return driveControl != 0.0f ||
               turnControl != 0.0f ||
               aimControlManual != 0 ||
               fireControl != 0 ||
               boostControl ||
               beamControl;
    }

	private void Update()
    {
        // The timer counts down even when no click is pending; OnMouseEvent only checks whether it
        // is positive.
        if (tankSelectDoubleTapTimer > 0.0f)
        {
            tankSelectDoubleTapTimer -= Time.deltaTime;
        }

		CheckCreateProjectors();

        // Outputs are reset every frame, so a controller that writes nothing leaves the tank idle;
        // beamControl, blockRotationControl and the aim target position are not reset and keep
        // their last written values.
        driveControl = 0.0f;
        turnControl = 0.0f;
        throttle = 1.0f;
        aimControlManual = 0;
        fireControl = 0;
        targetRadiusWorld = 0.0f;
        boostControl = false;

        // Iteration stops at the first controller returning true, so lower-priority ones neither
        // run nor overwrite its outputs.
        foreach (var controller in allControllers)
            if (controller.Control(this))
                break;

        // In Sumo mode outputs are published only while playing or designing; in any other mode
        // they are always published.
        if (!Singleton.Manager<ManGameMode>.inst.IsCurrent<ModeSumo>() || ManGameMode.Mode<ModeSumo>.inst.Playing || ManGameMode.Mode<ModeSumo>.inst.Designing)
        {
            if (driveControlEvent != null)
            {
                // Throttle scales both axes, so for example drive 1 with throttle 0.5 sends 0.5
                // forward.
                driveControlEvent(driveControl * throttle, turnControl * throttle);
            }

            if (boostControlEvent != null)
            {
                boostControlEvent(boostControl);
            }

            if (beamControlEvent != null)
            {
                beamControlEvent(beamControl);
            }

            if (rotateBlockControlEvent != null)
            {
                rotateBlockControlEvent(blockRotationControl);
            }

            if (manualAimFireEvent != null)
            {
                manualAimFireEvent(aimControlManual, fireControl);
            }

            // Targeted aim is sent only in frames where AimAtTarget was called with a nonzero
            // radius, since Update clears the radius beforehand.
            if (targetedAimFireEvent != null && targetRadiusWorld != 0.0f)
            {
                targetedAimFireEvent(targetPositionWorld, targetRadiusWorld);
            }
        }
    }

    /// <summary>
    /// Steps Null to Resource to Tank and back to Null; any other value also maps to Null.
    /// </summary>
    private Visible.Type CycleTargetType(Visible.Type t)
    {
        switch (t)
        {
            case Visible.Type.Null:
                return Visible.Type.Resource;
            case Visible.Type.Resource:
                return Visible.Type.Tank;
            case Visible.Type.Tank:
            default:
                return Visible.Type.Null;
        }
    }
    
    /// <summary>
    /// A left press on another tank that is player controllable, on the player team and outside
    /// Sumo mode counts as a double click if tankSelectDoubleTapTimer is still running from a
    /// previous press; otherwise the press starts the timer.
    /// </summary>
    public void OnMouseEvent(PointerControl.Event me, bool down)
    {
        if(me == PointerControl.Event.LMB)
        {
            if(down && Singleton.Manager<PointerControl>.inst.targetTank && Singleton.Manager<PointerControl>.inst.targetTank != Singleton.playerTank 
                    && Singleton.Manager<PointerControl>.inst.targetTank.IsPlayerControllable() && Singleton.Manager<PointerControl>.inst.targetTank.Team == ManSpawn.PlayerTeam
                    && !Singleton.Manager<ManGameMode>.inst.IsCurrent<ModeSumo>())
            {
                if (tankSelectDoubleTapTimer > 0.0f)
			    {
				    // The swap proceeds when there is no current player tank or the current one
				    // allows swapping, and only to a tank whose controller is of Player type.
				    if (Singleton.playerTank == null || Singleton.playerTank.CanSwapTank)
				    {
                        if (Singleton.Manager<PointerControl>.inst.targetTank.control.controlType == Type.Player)
					    {
				            d.Log("switching player control to:", Singleton.Manager<PointerControl>.inst.targetTank.name);

				            Singleton.Manager<TankManager>.inst.SetPlayerTank(Singleton.Manager<PointerControl>.inst.targetTank);
                            Singleton.Manager<PointerControl>.inst.targetTank.control.targetType = ObjectTypes.Vehicle;
					    }
                    }
			    }
			    else
			    {
                    tankSelectDoubleTapTimer = Singleton.instance.globals.doubleTapDelay;
			    }
		    }
        }
    }

    /// <summary>
    /// Sets a full turn toward direction and scales throttle by the curve at the heading error over
    /// fullThrottleAngularRange; drive is left unchanged. The sign test dots forward with direction
    /// rotated a quarter turn, so a direction to the right of forward gives turnControl -1, and so
    /// does an exactly aligned one. For example, a target 90 degrees off with range 45 samples the
    /// curve at 2.
    /// </summary>
    public void FaceDirection(Vector3 direction, float throttle)
    {
        TankBlock rootBlock = tank.blockman.GetRootBlock();

        if (Vector3.Dot(new Vector3(-direction.z, 0.0f, direction.x), rootBlock.trans.forward) < 0.0f)
            turnControl = 1.0f;
        else
            turnControl = -1.0f;

        float cosAngle = Vector3.Dot(direction.normalized, rootBlock.trans.forward);
        // Clamping guards Acos against dot products that fall just outside -1 to 1 through
        // rounding.
        float angle = Mathf.Acos(Mathf.Clamp(cosAngle, -1f, 1f)) * Mathf.Rad2Deg;

        this.throttle = throttle * throttleProfile.Evaluate(angle / fullThrottleAngularRange);

        d.Assert( this.throttle >= 0.0f && this.throttle <= 1.0f, new object[]{ name, angle, direction, throttle } );
    }

    //outputs driveControl and turnControl to seek target vehicle. Returns true if reached destination
    public bool DriveToDestination(Vector3 toTarget, float throttle, DriveRestriction restrict = DriveRestriction.None)
    {
        // Works on the horizontal component only; within targetReachedTolerance it returns true at
        // once without touching any output, leaving whatever the caller had set.
        Vector3 toTargetXZ = new Vector3(toTarget.x, 0.0f, toTarget.z);

        if (toTargetXZ.sqrMagnitude < targetReachedTolerance*targetReachedTolerance)
        {
            return true;
        }

        TankBlock rootBlock = tank.blockman.GetRootBlock();

        Vector3 toTargetNorm = toTargetXZ.normalized;

        // angle is the unsigned heading error from 0 to 180 degrees, and horizontal gives its
        // side, positive when the target is to the right of the root block.
        float cosAngle = Vector3.Dot(toTargetNorm, rootBlock.trans.forward);
        float angle = Mathf.Acos(Mathf.Clamp(cosAngle, -1f, 1f)) * Mathf.Rad2Deg;

        float horizontal = Vector3.Dot(toTargetNorm, rootBlock.trans.right);

        // Distance ratio before banding; for example, 10 units with fullThrottleRange 5 gives 2.
        float targetThrottle = toTargetXZ.magnitude / fullThrottleRange;

        // Nearly ahead: drive straight forward at the distance-based throttle.
        if (angle < turnToleranceInner && restrict != DriveRestriction.ReverseOnly)
        {
            driveControl = 1.0f;
        }
        else if (angle < turnToleranceOuter && restrict != DriveRestriction.ReverseOnly)
        {
            // Ahead but off line: drive forward while turning toward the target, blending the
            // distance and angle ratios; 10 units at 30 degrees with the defaults gives (2 +
            // 0.667) / 2, about 1.33.
            driveControl = 1.0f;
            turnControl = horizontal > 0 ? -1 : 1;

            float angleFactor = angle / fullThrottleAngularRange;
            targetThrottle = (targetThrottle + angleFactor) / 2;
        }
        else if (angle < 180.0f - turnToleranceOuterReverse || restrict == DriveRestriction.ForwardOnly)
        {
            // Target to the side: turn in place, leaving driveControl as the caller had it, with
            // throttle from the angle alone capped at 1; ReverseOnly flips the turn so the rear
            // swings toward the target.
            bool aimLeft = (horizontal > 0) ^ (restrict == DriveRestriction.ReverseOnly);
            turnControl = aimLeft ? -1 : 1;
            targetThrottle = Mathf.Min(angle / fullThrottleAngularRange, 1);
        }
        else if (angle < 180.0f - turnToleranceInnerReverse)
        {
            // Target behind but off line: reverse, with the turn sign opposite to the forward
            // case.
            driveControl = -1.0f;
            turnControl = horizontal > 0 ? 1 : -1;
            float angleFactor = angle / fullThrottleAngularRange;
            targetThrottle = (targetThrottle + angleFactor) / 2;
        }
        else
        {
            // Target nearly straight behind: reverse without turning.
            driveControl = -1.0f;
        }

        // Throttle is the caller's throttle times the curve at targetThrottle; the assert expects
        // the curve to stay within 0 to 1.
        this.throttle = throttle * throttleProfile.Evaluate(targetThrottle);

        d.Assert( this.throttle >= 0.0f && this.throttle <= 1.0f, new object[]{ targetThrottle } );

        // False means still travelling, so callers such as PointerInput keep calling each frame
        // until it returns true.
        return false;
    }

    public void AimAtTarget(Vector3 targetPositionWorld, float targetRadiusWorld)
    {
        // Stores the target for Update to publish through targetedAimFireEvent; a zero radius is
        // treated as no target.
        this.targetPositionWorld = targetPositionWorld;
        this.targetRadiusWorld = targetRadiusWorld;
    }

    public void FireWeapons()
    {
        // Fire is reset to 0 each Update, so this must be called every frame the weapons should
        // keep firing.
        fireControl = 1;
    }

    public void FireBoosters()
    {
        // Boost is also cleared each Update, so calls must repeat every frame that boosting should
        // continue.
        boostControl = true;
    }
}
