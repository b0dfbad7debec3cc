/*
 * Lets the player pick up blocks with the mouse, drag them through the world, and either snap them
 * onto a focused tank, wrap them into a new tank, or throw them. Start subscribes OnMouse, which
 * marks a block as ready on left press. Update runs UpdateDraggingBlock, which starts the drag
 * once the pointer moves far enough and refocuses the tank through UpdateTankFocus.
 * UpdateTankFocus starts the CollectAttachPlacements coroutine, which fills blockPlacements over
 * several frames. Each frame the best-scoring attach key wins, and placementCandidateChoice
 * (changed by right click, wheel or keys) picks one of its placements in SortByDistinctness order.
 * Releasing the left button attaches, wraps or throws the block, and UpdateAttachParticles shows
 * the candidate points as particles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.Linq;

public partial class TankBuilder : Singleton.Manager<TankBuilder>
{

    // Public
    public ParticleSystem attachParticles;

	/// <summary>
	/// Set only in StartDraggingReadyBlock; cleared on release, or when its GameObject stops being
	/// active in the hierarchy.
	/// </summary>
	public TankBlock DraggingBlock { get; private set; }

    /// <summary>
    /// Multiplies an attach point's perpendicular distance from the mouse ray in CalculateAPWeight;
    /// larger values favour points right under the cursor.
    /// </summary>
    public float placementScreenDistWeight = 100;
    /// <summary>
    /// Multiplies how far a point lies along the camera forward from the tank's bounds centre;
    /// points nearer the camera score higher.
    /// </summary>
    public float placementForwardnessWeight = 100;
    /// <summary>
    /// World-space distance from the mouse ray beyond which an attach point scores the rejection
    /// value of -1000.
    /// </summary>
    public float placementThresholdIgnoreWorld = 0.7f;
    /// <summary>
    /// Fraction of screen width: at 0.02 on a 1920 pixel wide screen, the pointer must move about
    /// 38 pixels before a block on a tank detaches.
    /// </summary>
    public float placementThresholdUnsnapScreen = 0.02f;
    /// <summary>
    /// Bonus added to the current placement's score, so another key must beat it by more than this
    /// (10 by default) to take over.
    /// </summary>
    public float placementChangeFocusClearance = 10;
    public float tankDragRetainFocusRadius = 5;
    /// <summary>
    /// Largest camera-to-centre-of-mass distance at which CanDragBlock allows a grab.
    /// </summary>
    public float maximumBlockDragRange = 25;
    public float attachParticleSize = 0.5f;
    /// <summary>
    /// Lifetime given to each emitted particle, so the pooled particles live long enough to be
    /// reused frame after frame.
    /// </summary>
    public float attachParticleLife = 10000;
    /// <summary>
    /// Distance each attach particle is pulled toward the camera by CameraOffset.
    /// </summary>
    public float attachParticleZoff = 0.2f;
    /// <summary>
    /// Per-frame time budget for CollectAttachPlacements, converted to seconds and checked only
    /// after each orientation.
    /// </summary>
    public int collectPlacementsThresholdMS = 30;
    /// <summary>
    /// Downward shift applied when scoring keys whose collection has fudge set.
    /// </summary>
    public float bottomPlacementYFudge = 0.5f;
    /// <summary>
    /// Lerp factor for draggingBlockVelocity; 0.5 moves it halfway toward the latest per-frame
    /// displacement.
    /// </summary>
    public float dragBlockSpeedDamping = 0.5f;
    /// <summary>
    /// Multiplies the smoothed drag displacement into throw velocity; the mode flag cuts it to a
    /// tenth, so 20 becomes 2.
    /// </summary>
    public float releaseBlockSpeedMult = 20;
    public float releaseBlockSpinMult = 1;

    /// <summary>
    /// Drag-plane distance used for anchor blocks with no focused tank; a ground hit closer than
    /// this snaps the block to the ground.
    /// </summary>
    public float anchorBlockMaxPlaceDistance = 30;

    /// <summary>
    /// Raised in StartDraggingReadyBlock after the block has separated from its tank and before its
    /// physics are disabled.
    /// </summary>
    public event System.Action<TankBlock> BlockGrabbed;

    // Private
    private Vector3 draggingBlockScreenOffset = Vector3.zero;

    /// <summary>
    /// Tank whose attach points are offered; recomputed each dragging frame by UpdateTankFocus.
    /// </summary>
    Tank focusedTank;
    /// <summary>
    /// Block count at the last focus check; a change restarts placement collection even when the
    /// tank is the same.
    /// </summary>
    int focusedTankNumBlocks;
    /// <summary>
    /// Block pressed on a tank that has not yet moved past the unsnap threshold.
    /// </summary>
    TankBlock readyToDragBlock;
    /// <summary>
    /// Set when the grabbed block came from the player tank and that tank is gone or has no cockpit
    /// afterwards.
    /// </summary>
    bool refocusNewPlayerTank;
    /// <summary>
    /// Distance along the mouse ray where a free block is held; it is shortened by ground hits and
    /// reset by tank focus and anchor dragging.
    /// </summary>
    float dragPlaneDistance;
    /// <summary>
    /// Smoothed per-frame world displacement, reused as throw velocity on release.
    /// </summary>
    Vector3 draggingBlockVelocity;
    BlockPlacement placementReadyToAttach;
    /// <summary>
    /// Attach cell key to its placements, filled in place by the collection coroutine while
    /// dragging goes on.
    /// </summary>
    Dictionary<IntVector3, PlacementCollection> blockPlacements;
    /// <summary>
    /// Key and collection currently winning the scoring; it is kept between frames so the current
    /// placement can be rescored.
    /// </summary>
    KeyValuePair<IntVector3, PlacementCollection> placementCandidates;
    /// <summary>
    /// Index into the winning collection; it can drift negative or past Count and is wrapped each
    /// frame in UpdateDraggingBlock.
    /// </summary>
    int placementCandidateChoice;
    int numAttachPoints;
    ParticleSystem.Particle[] attachPointParticles;
    /// <summary>
    /// Zero means the press landed on a block, so its release is not counted as a camera-drag
    /// attempt.
    /// </summary>
    Vector3 touchDownPos;
    int lmbDragCounter;
    /// <summary>
    /// True while the coroutine is running; PlacementCollection.Get re-sorts on every call until
    /// this turns false.
    /// </summary>
    bool placementCollectionInProgress;
    /// <summary>
    /// When set and non-empty, only these positions are tried instead of the whole search box.
    /// </summary>
    Vector3[] placementFilter;

    public bool IsPlacingBlockRotated()
    {
        // Any choice other than the first sorted placement counts as rotated.
        return placementCandidateChoice != 0;
    }
    public bool IsPlacingBlock(TankBlock block = null)
    {
        // With no argument this is true whenever a placement is ready; with a block, that block
        // must also be the one being dragged.
        return placementReadyToAttach != null && (block == null || DraggingBlock == block);
    }


	/// <summary>
	/// Checks run in order: range first, then loose blocks (draggable unless held by a locked
	/// holder), then tutorial removal, then the tank's team and lock.
	/// </summary>
	public bool CanDragBlock(TankBlock block)
	{
		// Too far too drag?
		if ((block.centreOfMassWorld - Camera.main.transform.position).magnitude > maximumBlockDragRange)
		{
			return false;
		}

		// Is neutral or destroyed?
		if (!block.tank)
		{
			if (block.visible.holder && block.visible.holder.Locked)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		// Player allowed to detach?
		if (ManGameMode.Mode<ModeMain>.inst.TutorialDisableBlockRemoval)
		{
			return false;
		}

		// Is this block on the player's tank?
		if (block.tank.Team != ManSpawn.PlayerTeam)
		{
			return false;
		}

		// Is the player allowed to modify this tank?
		if (block.tank.blockman.locked)
		{
			return false;
		}

		return true;
	}



	/// <summary>
	/// Precondition: readyToDragBlock is set. The block leaves its tank, becomes the dragged block
	/// and has its physics turned off.
	/// </summary>
	private void StartDraggingReadyBlock() 
	{
		// Detach block from tank, if it's on one
		DraggingBlock = readyToDragBlock;
		
        // Read before Separate, because separating changes which tank the block belongs to.
        bool refocus = (DraggingBlock.tank == Singleton.playerTank);

        // Detach from tank
		DraggingBlock.Separate(false);
        // For example, dragging the cockpit off the player tank leaves it without a cockpit, so
        // the block's next tank should take over as player tank.
        refocusNewPlayerTank = refocus && (!Singleton.playerTank || !Singleton.playerTank.blockman.GetFirstCockpit());

        if (BlockGrabbed != null)
        {
            BlockGrabbed(DraggingBlock);
        }

		// Disable physics
		DraggingBlock.EnablePhysics(false);

		// Observed bounds come from camera and in general we can assume objects to be on the same plane
		dragPlaneDistance = (DraggingBlock.trans.position - Camera.main.transform.position).magnitude;

		// Clearing this stops UpdateDraggingBlock from calling this method again, and the throw
		// velocity starts fresh.
		readyToDragBlock = null;
		draggingBlockVelocity = Vector3.zero;
	}

	/// <summary>
	/// Handles three outcomes: attach to the focused tank at the chosen placement; wrap a cockpit
	/// or ground-anchoring block into a new player tank; otherwise throw it with the drag velocity.
	/// </summary>
	private void ReleaseDraggingBlock()
	{
		// Release block
		DraggingBlock.EnablePhysics(true);
		// Position and rotation are set from the tank transform the same way as in
		// UpdateDraggingBlock, then converted back to local space for AddBlock.
		if (placementReadyToAttach != null && focusedTank)
		{
			d.Assert(DraggingBlock && focusedTank);
			DraggingBlock.trans.rotation = focusedTank.trans.rotation * placementReadyToAttach.orthoRot;
			DraggingBlock.trans.position = focusedTank.trans.TransformPoint(placementReadyToAttach.localPos);
			// The holder is cleared before the block joins the tank.
			DraggingBlock.GetComponent<Visible>().holder = null;
            focusedTank.blockman.AddBlock(DraggingBlock, focusedTank.trans.InverseTransformPoint(DraggingBlock.trans.position), "TankBuilder", placementReadyToAttach.orthoRot);
		}
		else
		{
            // Check for anchoring assets
            ModuleAnchor anchor = DraggingBlock.GetComponent<ModuleAnchor>();
            // True only for blocks with an anchor module that would reach the ground; such blocks
            // are placed, not thrown.
            var ground = anchor && anchor.WouldAnchorToGround();
            // is our block a recognised asset
            if (DraggingBlock.isCockpit || ground)
			{
                // Put into new tank
                var nCount = (Singleton.Manager<TankManager>.inst.EnumerateTanks().Where(T => T.Team == ManSpawn.PlayerTeam).Count());
                // The name suffix is the count of player-team tanks before wrapping, so two
                // existing tanks give number 2.
                Tank tank = Singleton.Manager<ManSpawn>.inst.WrapSingleBlock(DraggingBlock, ManSpawn.PlayerTeam, TankControl.Type.Player, "Player Tech #" + nCount);
                
                Singleton.Manager<ManVisible>.inst.TrackVisible(tank.visible.GetListeningRef());
                // Only a drag that left the player tank without a cockpit moves focus to the new
                // tank.
                if (refocusNewPlayerTank)
                {
                    focusedTank = tank;
                }
            }
            // Anchored blocks stay where they were placed; every other release is thrown.
            if (!ground)
            {
                float vel = releaseBlockSpeedMult * (ManGameMode.Mode<ModeMain>.inst.ReduceBlockDragReleaseSpeed ? 0.1f : 1f);
                // Impart velocity in direction of drag
                Rigidbody toThrow = DraggingBlock.tank ? DraggingBlock.tank.rbody : DraggingBlock.rbody;
                // When the block was wrapped into a tank, the tank's rigidbody takes the throw
                // instead of the block's.
                toThrow.velocity = draggingBlockVelocity * vel;
                
                // Some spin
                toThrow.angularVelocity = (draggingBlockVelocity.magnitude * releaseBlockSpinMult) * Extensions.RandomUnit(Vector3.one);
            }
		}

        // Switch focus to dropped tank
        if (refocusNewPlayerTank && focusedTank)
        {
            // This also runs after attaching to another player tank, so a cockpit dragged onto
            // that tank hands player control to it.
            Singleton.Manager<TankManager>.inst.SetPlayerTank(focusedTank);
        }

        // Reset
        placementReadyToAttach = null;
    }

    /// <summary>
    /// Left click grabs and releases blocks, right click cycles orientation or spins the camera,
    /// and the wheel cycles orientation. Left clicks are ignored while either Control key is held.
    /// </summary>
    private void OnMouse(PointerControl.Event mouseEvent, bool touchDown)
    {
        switch (mouseEvent)
        {
            case PointerControl.Event.LMB:
                if (!Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.RightControl))
                {
                    if (touchDown)
                    {
                        // Check LMB target
                        TankBlock block = Singleton.Manager<PointerControl>.inst.targetObject ? Singleton.Manager<PointerControl>.inst.targetObject.GetComponent<TankBlock>() : null;

                        // Reset so a press on a block never counts as a camera-drag attempt on
                        // release.
                        touchDownPos = Vector3.zero;

                        if (!block)
                        {
                            // No block? Record position in case this is a drag
                            touchDownPos = Input.mousePosition;
                        }
                        else 
                        {
                            // Loose blocks start dragging at once; blocks on a tank wait in
                            // readyToDragBlock until UpdateDraggingBlock sees enough pointer
                            // movement.
                            if (CanDragBlock(block))
                            {
                                readyToDragBlock = block;
                                // Only the x and y screen coordinates are used for the offset
                                // below; depth is dropped.
                                Vector3 targetScreen = Camera.main.WorldToScreenPoint(block.centreOfMassWorld);

                                // The block position/com screen position
                                // Given that it may not match the cursor position exactly, we should
                                //  save off the difference so that it is removed to avoid
                                //  flicker on a block that is off center from the cursor
                                draggingBlockScreenOffset = new Vector3(targetScreen.x, targetScreen.y) - Input.mousePosition;

                                // If the block isn't separating, just start dragging it
                                if (!block.tank)
                                {
                                    StartDraggingReadyBlock();
                                }
                            }
                        }
                    }
                    else
                    {
                        // LMB release
                        ReleaseBlock();


                        // Count LMB drag
                        if (touchDownPos != Vector3.zero)
                        {
                            // A release more than 100 pixels from an empty-space press counts as
                            // an attempted drag; every third one shows the hint and resets the
                            // counter.
                            if ((Input.mousePosition - touchDownPos).magnitude > 100f)
                            {
                                lmbDragCounter++;

                                // Notice, warn
                                if (lmbDragCounter >= 3)
                                {
                                    Singleton.Manager<ManOnScreenMessages>.inst.AddMessage(new ManOnScreenMessages.OnScreenMessage(5f, new string[] { "Drag with the Right Mouse Button to move the camera" }, false, 0f, ManOnScreenMessages.MessageType.Encounter), true);
                                    lmbDragCounter = 0;
                                }
                            }
                        }
                    }
                }
                break;
            case PointerControl.Event.RMB:
                if (touchDown)
                {
                    // While a placement is showing, right click steps the orientation instead of
                    // starting a camera spin.
                    if (IsPlacingBlock())
                    {
                        if (!ManGameMode.Mode<ModeMain>.inst.TutorialDisableBlockRotation)
                        {
                            placementCandidateChoice++;
                        }
                    }
                    else
                    {
                        // Begin spin
                        if (Singleton.instance.globals.camSpinSensHorizontal != 0 && Singleton.Manager<ManUI>.inst.IsStackEmpty() && Singleton.Manager<ManStartup>.inst.GameStarted)
                        {
                            StartCameraSpin();
                        }
                    }
                }
                else
                {
                    // Release spin
                    StopCameraSpin();
                }
                break;
            case PointerControl.Event.MWheel:
                // touchDown steps the choice forward, otherwise it steps back; UpdateDraggingBlock
                // wraps the result into range.
                if (!ManGameMode.Mode<ModeMain>.inst.TutorialDisableBlockRotation)
                {
                    if (touchDown)
                    {
                        placementCandidateChoice++;
                    }
                    else
                    {
                        placementCandidateChoice--;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Only the tank camera and the framing camera support spin; with any other camera this does
    /// nothing.
    /// </summary>
    public void StartCameraSpin()
    {
        if (Singleton.Manager<CameraManager>.inst.IsCurrent<TankCamera>())
        {
            TankCamera.inst.BeginSpinControl();
        }
        else if (Singleton.Manager<CameraManager>.inst.IsCurrent<FramingCamera>())
        {
            FramingCamera.inst.BeginSpinControl();
        }
    }
    public void StopCameraSpin()
    {
        if (Singleton.Manager<CameraManager>.inst.IsCurrent<TankCamera>())
        {
            TankCamera.inst.EndSpinControl();
        }
        else if (Singleton.Manager<CameraManager>.inst.IsCurrent<FramingCamera>())
        {
            FramingCamera.inst.EndSpinControl();
        }
    }

    /// <summary>
    /// Only the sign matters: 3 still steps one orientation.
    /// </summary>
    public void RotateBlockByKey(int direction)
    {
        if (direction == 0)
            return;

        if (!ManGameMode.Mode<ModeMain>.inst.TutorialDisableBlockRotation)
        {
            if (direction > 0)
            {
                placementCandidateChoice++;
            }
            else
            {
                placementCandidateChoice--;
            }
        }
    }

    /// <summary>
    /// Also called on every left release, even with no drag. Stopping the coroutines and clearing
    /// focus makes the next drag start collection afresh.
    /// </summary>
    public void ReleaseBlock()
    {
        readyToDragBlock = null;
        if (DraggingBlock)
        {
            ReleaseDraggingBlock();
            DraggingBlock = null;

            focusedTank = null;
            blockPlacements = null;
            StopCollectingAttachPlacements();
        }
    }

    /// <summary>
    /// Higher is better. For example, a point 0.2 from the ray and 1 unit behind the centre scores
    /// 100 - 20 = 80, while a point 0.8 from the ray scores -1000.
    /// </summary>
    private float CalculateAPWeight(Vector3 worldPos, Ray screenPointRay)
    {
        // Forwardness-of-point-from-tank-centre * forwardnessweight +
        // Closeness-of-point-to-ray * screendistweight
        float forwardness = Vector3.Dot(worldPos - focusedTank.boundsCentreWorld, Camera.main.transform.forward);
        float screenDist = Vector3.Cross(worldPos - screenPointRay.origin, screenPointRay.direction).magnitude;
        if (screenDist > placementThresholdIgnoreWorld)
        {
            // Matches the bestWeight sentinel in UpdateDraggingBlock, so a rejected point can
            // never win.
            return -1000;
        }
        return -forwardness * placementForwardnessWeight 
            - screenDist * placementScreenDistWeight;
    }


	/// <summary>
	/// Called every frame. It starts a pending drag, refocuses the tank, then moves the dragged
	/// block: snapped to the best placement, following the mouse, or grounded for anchors with no
	/// tank focused.
	/// </summary>
	private void UpdateDraggingBlock()
	{
        // Adding the grab offset keeps the block's centre where it was relative to the cursor.
        Vector3 screenPos = Input.mousePosition + draggingBlockScreenOffset;

        // Check if the dragging is complete (happens in OnBlockDestroyed)
        if (DraggingBlock && !DraggingBlock.gameObject.activeInHierarchy)
        {
            // A destroyed block leaves the drag this way, and the reset just below runs.
            DraggingBlock = null;
        }

		// Check for a block to drag
		if (readyToDragBlock)
		{
            Vector3 blockScreenTarget = Camera.main.WorldToScreenPoint(readyToDragBlock.centreOfMassWorld);
            float screenDist = ((new Vector3(blockScreenTarget.x, blockScreenTarget.y, 0)) - screenPos).magnitude;
            // Compared in pixels against a fraction of screen width, so the threshold scales with
            // resolution.
            if (screenDist > placementThresholdUnsnapScreen * Screen.width)
            {
				StartDraggingReadyBlock();
			}
		}
		else if (DraggingBlock)
		{
			// Drag the selected block with the mouse, optionally along an axis
			// vector from its origin that goes through the screen point
			// Snap rotation to target-aligned quantities;

			UpdateTankFocus();
		}

		// Not dragging a block?
		if (DraggingBlock == null)
		{
			// Clears all placement state so nothing stays stale when no block is held.
			focusedTank = null;
            blockPlacements = null;
            placementReadyToAttach = null;
			return;
		}

        Vector3 newPos = Vector3.zero;
        ModuleAnchor anchor = DraggingBlock.GetComponent<ModuleAnchor>();

        // Placements are offered only on player-team tanks; other focused tanks fall through to
        // free dragging with tank alignment.
        if (focusedTank && focusedTank.Team == ManSpawn.PlayerTeam)
        {
			// Test screen space and world-space distance between target points and line through the mouse and original block position
            Ray screenPointRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            // placementWeight stays at this sentinel unless some key scores above it, which is how
            // the test further down detects no placement.
            float bestWeight = -1000;
            float placementWeight = bestWeight;
            
            // Try existing placement
            if (placementReadyToAttach != null)
            {
                // The current key is rescored first and given the clearance bonus, so small cursor
                // moves don't flip between neighbouring keys.
                Vector3 placementPos = placementCandidates.Key.APtoWorld(focusedTank.trans);
                if (placementCandidates.Value.fudge)
                {
                    placementPos += new Vector3(0, -bottomPlacementYFudge, 0);
                }
                float weight = CalculateAPWeight(placementPos, screenPointRay);
                if (weight > bestWeight)
                {
                    // Be more stick
                    placementWeight = weight + placementChangeFocusClearance;
                }
            }

            // The coroutine runs on the main thread between frames, so the dictionary is never
            // changed during this loop.
            foreach (KeyValuePair<IntVector3, PlacementCollection> pair in blockPlacements)
            {
                Vector3 worldPos = pair.Key.APtoWorld(focusedTank.trans);
                if (pair.Value.fudge)
                {
                    worldPos += new Vector3(0, - bottomPlacementYFudge, 0);
                }

                float weight = CalculateAPWeight(worldPos, screenPointRay);
                // Ties keep the earlier winner, and a new key resets the orientation choice.
                if (weight > placementWeight && weight > bestWeight)
                {
                    placementCandidates = pair;
                    placementWeight = weight;

                    // Have to start fresh on scroll when at new point
                    placementCandidateChoice = 0;
                }
            }
             
            if (placementWeight != bestWeight)
            {
                // It's actually easier to do this here
                placementCandidateChoice = (placementCandidateChoice + placementCandidates.Value.Count) % placementCandidates.Value.Count;

                // Freezes the sorted order once collection has finished, so indices stay stable;
                // while it is still running the list is re-sorted on each call.
                placementReadyToAttach = placementCandidates.Value.Get(placementCandidateChoice, !placementCollectionInProgress);
				DraggingBlock.trans.position = focusedTank.trans.TransformPoint(placementReadyToAttach.localPos);
				DraggingBlock.trans.rotation = focusedTank.trans.rotation * placementReadyToAttach.orthoRot;
                // A snapped block carries no throw velocity from its earlier drag.
                draggingBlockVelocity = Vector3.zero;
                if (anchor)
                {
                    // Do we anchor?
                    if (anchor.WouldAnchorToGround())
                    {
                        // Shows the anchor geometry only when this placement would reach the
                        // ground.
                        anchor.ActivateAnchorGeometry(true);
                    }
                    else
                    {
                        anchor.ActivateAnchorGeometry(false);
                    }
                }
            }
			else
			{
                // No winning key: the block follows the mouse on the drag plane but keeps the
                // tank's rotation, so it lines up with the grid.
                placementReadyToAttach = null;

				// Determine... delta in position (for imparting drag velocity)
				newPos = GetDragPosWorld(screenPos, DraggingBlock);
				newPos -= DraggingBlock.trans.position;
				DraggingBlock.trans.position += newPos;

				DraggingBlock.trans.rotation = focusedTank.trans.rotation;
                if (anchor)
                {
                    anchor.ActivateAnchorGeometry(false);
                }
            }

        }
        else if (anchor)
        {
            // Reset to the maximum each frame; GetDragPosWorld shortens it only on a ground hit,
            // which is how the check below detects ground.
            dragPlaneDistance = anchorBlockMaxPlaceDistance;
            newPos = GetDragPosWorld(screenPos, DraggingBlock);

            // Determine... delta in position (for imparting drag velocity)
            newPos -= DraggingBlock.trans.position;
            DraggingBlock.trans.position += newPos;
            
            if (dragPlaneDistance < anchorBlockMaxPlaceDistance)
            {
                anchor.SnapGroundPosition();
                // Keeps only the yaw so the anchored block stands upright.
                anchor.block.trans.rotation = Quaternion.LookRotation(anchor.block.trans.forward.SetY(0));
                anchor.ActivateAnchorGeometry(true);
            }
            else
            {
                anchor.ActivateAnchorGeometry(false);
            }
        }
        else
        {
            // Not placing, not anchoring
            newPos = GetDragPosWorld(screenPos, DraggingBlock);

            // Determine... delta in position (for imparting drag velocity)
            newPos -= DraggingBlock.trans.position;
            DraggingBlock.trans.position += newPos;
        }
		 
		
        // Interpolate velocity to get a nice slow-down effect
        draggingBlockVelocity = Vector3.Lerp(draggingBlockVelocity, newPos, dragBlockSpeedDamping);

        // Block shouldn't be bouncing or adding velocity
        DraggingBlock.rbody.velocity = Vector3.zero;
        // Zeroed each frame so physics cannot push the held block.
        DraggingBlock.rbody.angularVelocity = Vector3.zero;
    }

    /// <summary>
    /// Finds the nearest tank under the mouse ray, first on the tank layer, then on the cosmetic
    /// layer. If none is found it may keep the last tank, and it drops locked tanks. Placement
    /// collection restarts when the tank or its block count changes.
    /// </summary>
    private void UpdateTankFocus()
    {
        Ray screenPointRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        Tank lastTarget = focusedTank;
        focusedTank = null;
        float closestRB = float.MaxValue;
        foreach (RaycastHit hit in Physics.RaycastAll(screenPointRay, float.PositiveInfinity, Globals.inst.layerTank.mask))
        {
            float hitDist = hit.distance;
            if (hitDist < closestRB)
            {
                focusedTank = hit.rigidbody ? hit.rigidbody.GetComponent<Tank>() : null;
                if (focusedTank)
                {
                    closestRB = hitDist;
                }
            }
        }
        if (!focusedTank)
        {
            // Drone mainframes won't register with the globals.inst.layerTank (as it doesn't generate a rigidbody)
            closestRB = float.MaxValue;
            foreach (RaycastHit hit in 
                Physics.RaycastAll(screenPointRay, float.PositiveInfinity, Globals.inst.layerCosmetic.mask))
            {
                float hitDist = hit.distance;
                if (hitDist < closestRB && hit.rigidbody)
                {
                    focusedTank = hit.rigidbody.GetComponent<Tank>();
                    if (focusedTank)
                    {
                        closestRB = hitDist;
                    }
                }
            }
        }
        if (focusedTank)
        {
            // Held blocks are kept at the depth of the tank's drag sphere centre.
            dragPlaneDistance = (focusedTank.dragSphere.transform.position - Camera.main.transform.position).magnitude;
        }
        else if (lastTarget)
        {
            // Only maintains focus until the previous target is out of a certain radius
            // This is important because it is possible that a target's blocks are more than the safe drag sphere
            //  and the tank can be dragged and dropped outside its own drag sphere
            //  that's fine, but we don't want tanks to vanish from focus when that happens so we give it some leeway.
            float distFromRay = screenPointRay.ClosestDistance(lastTarget.boundsCentreWorld);
            // Example: the ray passes 7 units from the bounds centre, the radius is 4 and the
            // retain radius is 5; 7 - 4 = 3 < 5, so focus is kept.
            if (distFromRay - lastTarget.dragSphere.radius < tankDragRetainFocusRadius)
            {
                focusedTank = lastTarget;
                dragPlaneDistance = (focusedTank.dragSphere.transform.position - Camera.main.transform.position).magnitude;
            }
        }

        // Is the focused tank locked?
        if (focusedTank && focusedTank.blockman.locked)
        {
            focusedTank = null;
        }

        int nBlocks = focusedTank ? focusedTank.blockman.blockCount : 0;
        // Placements depend on the tank's shape, so any change throws away the old set and starts
        // a new coroutine.
        if (focusedTank != lastTarget || focusedTankNumBlocks != nBlocks)
        {
            StopCollectingAttachPlacements();
            if (focusedTank)
            {
                blockPlacements = StartCollectingAttachPlacements(DraggingBlock);
            }
            placementReadyToAttach = null;
        }
        focusedTankNumBlocks = nBlocks;
    }

    /// <summary>
    /// Returns a block position that puts its centre of mass on the mouse ray at dragPlaneDistance.
    /// A ground or scenery hit within that distance shortens the plane, and this method never
    /// lengthens it.
    /// </summary>
    Vector3 GetDragPosWorld(Vector3 screenPos, TankBlock block)
	{
		Ray screenPointRay = Camera.main.ScreenPointToRay(screenPos);
		RaycastHit hit;

		if (Singleton.Manager<ManTerrain>.inst.RaycastGround(screenPointRay, out hit, dragPlaneDistance, Globals.inst.layerTerrain.mask | Globals.inst.layerScenery.mask))
		{
			dragPlaneDistance = hit.distance;
		}
		Vector3 screenPointRelToBlockPos = block.centreOfMassWorld - block.trans.position;
		return screenPointRay.origin + screenPointRay.direction * dragPlaneDistance - screenPointRelToBlockPos;
	}

	/// <summary>
	/// Shows one particle per tank attach key and per free attach point of the dragged block. The
	/// particle pool only grows, and the buffer array is reallocated only when it does.
	/// </summary>
	private void UpdateAttachParticles()
	{
		numAttachPoints = 0;
		// Blocks
		if (focusedTank && focusedTank.Team == ManSpawn.PlayerTeam)
		{
			// Tank positions
			numAttachPoints += blockPlacements.Keys.Count;

		}
		if (DraggingBlock)
		{
			// Free blocks
			numAttachPoints += DraggingBlock.EnumerateFreeAttachPointsWorld().Count();
		}
		// The particle object is switched off when there is nothing to show.
		attachParticles.gameObject.SetActive(numAttachPoints > 0);

        if (numAttachPoints > attachParticles.particleCount)
        {
			// Emit new particles
			for (int i = attachParticles.particleCount; i < numAttachPoints; i++)
			{
				// New particles start parked far below the scene until they are given real
				// positions.
				attachParticles.Emit(new Vector3(0, -1000, 0), Vector3.zero, attachParticleSize, attachParticleLife, Color.white);
			}
			
			// Reset particle list
			attachPointParticles = new ParticleSystem.Particle[numAttachPoints];
			attachParticles.GetParticles(attachPointParticles);
		}

		// Running write index: tank keys first, then the dragged block's free points.
		int p = 0;
       

        // Blocks
        if (focusedTank && focusedTank.Team == ManSpawn.PlayerTeam)
        {
            // Tank positions
            foreach (IntVector3 iap in blockPlacements.Keys)
            {
                Vector3 projected = iap.APtoWorld(focusedTank.trans);
                // Each point is pulled slightly toward the camera so it is drawn in front of the
                // block surfaces.
                attachPointParticles[p++].position = CameraOffset(projected, attachParticleZoff);
            }
        }

		if (DraggingBlock)
        {
            // Free blocks
            foreach (Vector3 v3 in DraggingBlock.EnumerateFreeAttachPointsWorld())
            {
                attachPointParticles[p++].position = CameraOffset(v3, attachParticleZoff);
            }
        }

		// Some are not being used
		if (numAttachPoints != 0)
		{
			int np = p;
			while (p < numAttachPoints)
			{
				attachPointParticles[np++].position = new Vector3(0, -1000, 0);
				np++;
			}
			// Only the first numAttachPoints entries are written back to the system.
			attachParticles.SetParticles(attachPointParticles, numAttachPoints);
		}
	}

	/// <summary>
	/// Moves worldPos offset units toward the camera: with offset 0.2, a point 10 units away ends
	/// up 9.8 units away.
	/// </summary>
	Vector3 CameraOffset(Vector3 worldPos, float offset)
	{
		Vector3 diff = Camera.main.transform.position - worldPos;
		Vector3 diffNorm = diff.normalized * offset;
		return worldPos + diffNorm;
	}

	/// <summary>
	/// One candidate pose in the tank's local space; shape groups the poses and attachedness ranks
	/// them in SortByDistinctness.
	/// </summary>
	public class BlockPlacement
	{
        public Vector3 localPos;
		public OrthoRotation orthoRot;
		public float weight;
		public long shape;
		public int attachedness;
	}

	/// <summary>
	/// All placements for one attach key. It accepts Add until the first freezing Get caches a
	/// sorted array, after which Count comes from that array.
	/// </summary>
	public class PlacementCollection
	{
		public PlacementCollection()
		{
			placementList = new List<BlockPlacement>();
		}

		List<BlockPlacement> placementList;
		BlockPlacement[] sortedPlacements;

		/// <summary>
		/// Marks keys whose world position is lowered by bottomPlacementYFudge when scored.
		/// </summary>
		public bool fudge;

		public void Add(BlockPlacement p)
		{
			d.Assert(sortedPlacements == null, "adding to a placement list that is already frozen");
			placementList.Add(p);
		}

		/// <summary>
		/// Index must lie in 0 to Count - 1; the caller wraps it before calling.
		/// </summary>
		public BlockPlacement Get(int index, bool freezeList)
		{
			if (freezeList)
			{
				if (sortedPlacements == null)
				{
					sortedPlacements = placementList.SortByDistinctness().ToArray();
				}
				return sortedPlacements[index];
			}
			else
			{
				return placementList.SortByDistinctness().ElementAt(index);
			}
		}

		public int Count { get { return sortedPlacements == null ? placementList.Count : sortedPlacements.Length; } }
	}

	/// <summary>
	/// Returns the dictionary at once; the coroutine fills it in over the following frames.
	/// </summary>
	Dictionary<IntVector3, PlacementCollection> StartCollectingAttachPlacements(TankBlock block)
	{
		Dictionary<IntVector3, PlacementCollection> placements = new Dictionary<IntVector3, PlacementCollection>();
        placementCollectionInProgress = true;
		StartCoroutine(CollectAttachPlacements(block, placements));

		return placements;
	}
    /// <summary>
    /// StopAllCoroutines stops every coroutine on this component, not only placement collection.
    /// </summary>
    void StopCollectingAttachPlacements()
    {
        StopAllCoroutines();
        placementCollectionInProgress = false;
    }

    /// <summary>
    /// Passing null or an empty array brings back the full box search.
    /// </summary>
    public void FilterPlacementPositions(Vector3[] filter)
    {
        placementFilter = filter;
    }


    /// <summary>
    /// Tries every allowed orientation at every grid offset where the block could touch the tank,
    /// using TryAddPlacement. It yields whenever one orientation pushes the elapsed time past the
    /// budget.
    /// </summary>
    IEnumerator CollectAttachPlacements(TankBlock block, Dictionary<IntVector3, PlacementCollection> placements)
	{
        Bounds totalCellBounds = focusedTank.blockBounds;
        // Grows the tank bounds by one cell per side so positions just touching the outside are
        // included.
        totalCellBounds.extents += Vector3.one;

		// Calculate the voxel data for the block once, first.
		Bounds blockCellBounds = new Bounds(Vector3.zero, Vector3.zero);
		foreach (Vector3 cellPos in block.filledCells)
		{
            blockCellBounds.Encapsulate(cellPos);
        }

		// Expands by the block's own cell extent. For example, a grown min x of -3 with block
		// cells spanning x 0 to 1 becomes -4, so every offset that overlaps the grown box is
		// tried.
		totalCellBounds.min -= blockCellBounds.max;
		totalCellBounds.max -= blockCellBounds.min;

		float timeStamp = Time.realtimeSinceStartup;
		// 30 ms becomes 0.03 seconds.
		float threshold = collectPlacementsThresholdMS / 1000f;
		int placementCount = 0;

		OrthoRotation[] orientationsToTry = OrthoRotation.AllRotations;
		// Blocks that declare allowed orientations try only those.
		if (block.AllowedOrientations != null)
		{
			orientationsToTry = block.AllowedOrientations;
		}

        foreach (OrthoRotation rot in orientationsToTry)
		{
            // We can choose to filter out what we want using dot product approach
            if (placementFilter != null && placementFilter.Length != 0)
            {
                foreach (Vector3 pos in placementFilter)
                {
                    if (TryAddPlacement(block, pos, rot, placements))
                        placementCount++;
                }
            }
            else
            {
    			// Steps one cell at a time; a box 10 cells wide on each axis costs about 1,000
    			// tries per orientation.
    			for (float x = totalCellBounds.min.x; x <= totalCellBounds.max.x; x += 1)
    			{
    				for (float y = totalCellBounds.min.y; y <= totalCellBounds.max.y; y += 1)
    				{
    					for (float z = totalCellBounds.min.z; z <= totalCellBounds.max.z; z += 1)
    					{
                            if (TryAddPlacement(block, new Vector3(x, y, z), rot, placements))
    							placementCount++;
    					}
    				}
    			}
            }

            // Checked only between orientations, so a single orientation may run over the budget.
            if (Time.realtimeSinceStartup - timeStamp > threshold)
            {
                d.CLog("TankBuilder", "Collecting", block.name, ":", Time.realtimeSinceStartup - timeStamp, "/",
                    threshold,
                    "found", placementCount);
                placementCount = 0;
                timeStamp = Time.realtimeSinceStartup;
                yield return null;
                // Focus may be lost while suspended; collection then ends early.
                if (!focusedTank)
                {
                    placementCollectionInProgress = false;
                    yield break;
                }
            }
        }
        placementCollectionInProgress = false;
    }

    /// <summary>
    /// Subscription must match the removal in OnDestroy.
    /// </summary>
    void Start()
    {
        // Get notified of clicks etc
        Singleton.Manager<PointerControl>.inst.mouseEvent += OnMouse;
    }
    void OnDestroy()
    {
        Singleton.Manager<PointerControl>.inst.mouseEvent -= OnMouse;
    }

    /// <summary>
    /// Dragging updates first, so the particles use this frame's focus and placements.
    /// </summary>
    void Update()
    {
        UpdateDraggingBlock();
        UpdateAttachParticles();
    }
}

/// <summary>
/// Ordering helpers for placement lists.
/// </summary>
public static class BlockPlacementExtensions
{
	/// <summary>
	/// Interleaves shape groups round-robin so consecutive indices show different shapes first.
	/// Within each group placements are ordered by descending attachedness. For example, groups A
	/// [a1, a2, a3] and B [b1] give a1, b1, a2, a3. The loop ends on the first pass that yields
	/// nothing.
	/// </summary>
	public static IEnumerable<TankBuilder.BlockPlacement> SortByDistinctness(this IEnumerable<TankBuilder.BlockPlacement> placements)
	{
		var groupedByShape = placements.OrderByDescending(p => p.attachedness).GroupBy(p => p.shape);

		int i = 0;
		int matchedThisIteration = -1;
		while (matchedThisIteration != 0)
		{
			matchedThisIteration = 0;
			foreach (var group in groupedByShape)
			{
				TankBuilder.BlockPlacement placement = null;
				try
				{
					// An index past a group's end throws, which is caught, and that group is
					// skipped for this pass.
					placement = group.ElementAt(i);
					++matchedThisIteration;
				} catch (System.ArgumentOutOfRangeException)
				{

				}
				if (placement != null)
				{
					yield return placement;
				}
			}
			++i;
		}
	}

	/// <summary>
	/// Logs each shape group and counts how many of its placements cover identical cell sets, with
	/// cells shifted by half the table size.
	/// </summary>
	static void TraceShapes(IEnumerable<IGrouping<int, TankBuilder.BlockPlacement>> groupedByShape, TankBlock block, int tableSize)
	{
		Vector3 offset = new Vector3(tableSize, tableSize, tableSize) / 2f;
		d.Log(groupedByShape.Count(), "distinct shape hashes:");
		foreach (var shapeGroup in groupedByShape)
		{
			d.Log("shape hash", shapeGroup.Key);
			var shapes = new List<string>();
			foreach (TankBuilder.BlockPlacement placement in shapeGroup)
			{
				var listOfIap = new List<IntVector3>();
				foreach (Vector3 bep in block.filledCells)
				{
					// Each filled cell is rotated by the placement's rotation, then moved to its
					// local position plus the offset.
					listOfIap.Add(new IntVector3(placement.localPos + placement.orthoRot * bep + offset));
				}
				// Sorting by hash makes equal cell sets produce identical strings whatever their
				// enumeration order.
				shapes.Add(string.Join(" ", listOfIap.OrderBy(c => c.GetHashCode()).Select(c => c.ToString()).ToArray()));
			}
			var shapesGrouped = shapes.GroupBy(s => s);
			foreach (var shapeGroupGroup in shapesGrouped)
			{
				d.Log(shapeGroupGroup.Count(), "x", shapeGroupGroup.Key);
			}
		}
	}
}
