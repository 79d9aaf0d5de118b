/*
 * Turns player input into game actions each frame. On platforms other than Android it reads mouse
 * and keyboard; on Android it reads touches and the joystick. Update runs a fixed order of steps:
 * ride lift, map rotation, an early exit when play is inactive, then one pointer position and
 * phase for the frame. That pointer drives tap, hold and dig calls on handHolder.state, then
 * walking, ladders, flight and water buoyancy. The UI button callbacks only set isJumpPressed and
 * isFlyDown, which Update reads on later frames, except OnBtUp, which applies a jump at once.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour
{
	/// <summary>
	/// Largest screen distance, in pixels, between press and release that still counts as a tap;
	/// Start lowers it to 10 when GlobalData.mapSizeLevel is 0.
	/// </summary>
	private int maxDistance = 40;
	public enum TouchType
	{
		None,
		Down,
		Up,
		Touching
	}
	/// <summary>
	/// Upper bound on the frame time used by the water step, so a 0.2 s frame is treated as about
	/// 0.067 s.
	/// </summary>
	private const float MAX_DELTA_TIME = 1f / 15;
	public bool isInteractable = true;
	public bool isRotatable = true;
	public bool isMovable = true;
	public bool isDiggable = true;

	/// <summary>
	/// Only a press that begins inside this rect can drive hand actions; Update compares raw screen
	/// positions against it.
	/// </summary>
	public Rect hitInputRect;

	public HandHolder handHolder;
	public S_EssePlayer player;
	public Transform cameraTransform;
	public S_CamController cameraController;
	public JoyStick joyStick;

	/// <summary>
	/// Per-gesture state: hasTouchInRect is fixed at press time, hasTouchStay marks that a hold has
	/// begun, and hasTouchMoved marks a drag of more than 20 pixels in the first half second.
	/// </summary>
	private bool hasTouchInRect = false;
	private bool hasTouchStay = false;
	private bool hasTouchMoved = false;
	private Vector2 touchStartPos = Vector2.zero;
	private float touchStartTime;
	private TouchType currentTouchType = TouchType.None;
	private bool isJumpPressed = false;
	private bool isFlyDown = false;
	private Vector2 preTouchPos;
	/// <summary>
	/// Indexed by fingerId, so only fingers 0 to 9 are tracked for rotation drags; the flag says
	/// the stored position is valid for computing the next delta.
	/// </summary>
	private Vector2[] preTouchPosList = new Vector2[10];
	private bool[] isTouchUseFlags = new bool[10];
	/// <summary>
	/// Set only while the left mouse button is held, from a UI camera raycast; a release then skips
	/// the click when the last held frame was over UI.
	/// </summary>
	public static bool IsUi;
	public MapCon mapCon;
    public GameObject flybtn;
	void Start()
	{
		// Converted once here, so every later Contains test uses the converted rect.
		hitInputRect = MathHelper.RectRelative2Real(hitInputRect);
		// With the joystick cleared, Update uses the keyboard axis branch for movement.
		if (Application.platform != RuntimePlatform.Android) {
			joyStick = null;
		}
		if (GlobalData.mapSizeLevel == 0) {
			maxDistance = 10;
		}
	}

	/// <summary>
	/// Began maps to Down, Ended or Canceled to Up, and Moved or Stationary to Touching; any other
	/// phase gives None.
	/// </summary>
	TouchType ConvertTouchType(TouchPhase touchPhase)
	{
		TouchType type = TouchType.None;
		if (touchPhase == TouchPhase.Began) {
			type = TouchType.Down;
		} else if (touchPhase == TouchPhase.Ended || touchPhase == TouchPhase.Canceled) {
			type = TouchType.Up;
		} else if (touchPhase == TouchPhase.Stationary || touchPhase == TouchPhase.Moved) {
			type = TouchType.Touching;
		}
		return type;
	}

	/// <summary>
	/// Same cell as GetInBlock but one row lower, so it reads the block under the player's feet; x
	/// and z are shifted by the world's centerAxis into map indices, and a missing block reads as
	/// Air.
	/// </summary>
	BlockType GetDownBlock()
	{
		int x = 0, y = 0, z = 0;
		x = MathHelper.FastFloor(player.pos.x) + MonoInstance<World>.instance.centerAxis.x;
		y = MathHelper.FastFloor(player.pos.y);
		z = MathHelper.FastFloor(player.pos.z) + MonoInstance<World>.instance.centerAxis.z;
		y--;

		if (MonoInstance<World>.instance.map.IsBlockExist(x, y, z)) {
			return MonoInstance<World>.instance.map.GetBlockType(x, y, z);
		} else {
			return BlockType.Air;
		}
	}
	/// <summary>
	/// Block holding the player's floored position, in the same map indices as GetDownBlock; used
	/// for ladder checks.
	/// </summary>
	BlockType GetInBlock()
	{
		int x = 0, y = 0, z = 0;
		x = MathHelper.FastFloor(player.pos.x) + MonoInstance<World>.instance.centerAxis.x;
		y = MathHelper.FastFloor(player.pos.y);
		z = MathHelper.FastFloor(player.pos.z) + MonoInstance<World>.instance.centerAxis.z;

		if (MonoInstance<World>.instance.map.IsBlockExist(x, y, z)) {
			return MonoInstance<World>.instance.map.GetBlockType(x, y, z);
		} else {
			return BlockType.Air;
		}
	}
	public void OnBtCancel(){
		isJumpPressed = false;
	}
	/// <summary>
	/// Only stores the pressed state; the jump itself is applied on release by OnBtUp.
	/// </summary>
	public void OnBtDown(bool isPressed)
	{
		if (isPressed) {
			isJumpPressed = true;
		} else {
			isJumpPressed = false;
		}
	}
	public void OnFlyDown(bool isPressed)
	{
        if (isPressed) {
			isFlyDown = true;
		} else {
			isFlyDown = false;
		}
	}
	public void OnFlyDownCanel()
	{
		isFlyDown = false;
	}
    /// <summary>
    /// The first use hides the tutorial hand and message and saves isFirstTOFly as 0 in PlayerPrefs
    /// so they stay hidden. Flight can only start from the grounded no-fly state when not riding,
    /// and only ends from the fly state without gravity.
    /// </summary>
    public void OnFlyBtnDoubleClick() {
        if (NewUIPlaying._instance.isFirstTOFly == 1) {
            NewUIPlaying._instance.handObj.SetActive(false);
            NewUIPlaying._instance.mesObj.SetActive(false);
            NewUIPlaying._instance.isFirstTOFly = 0;
            PlayerPrefs.SetInt("isFirstTOFly", 0);
        }
        if (player.isGravity && !player.isRiding && player.flyState == PlayerFlyState.nofly) {
            player.isGravity = false;
            player.flyState = PlayerFlyState.fly;
            flybtn.SetActive(true);
        } else {
            if (!player.isGravity && player.flyState == PlayerFlyState.fly) {
                player.isGravity = true;
                player.flyState = PlayerFlyState.nofly;
                flybtn.SetActive(false);
            }
        }
	}
	/// <summary>
	/// Jumps on release of the jump button. It does nothing while flying. In the air it allows one
	/// extra jump, only when double jump is enabled and not yet used. No upward speed is given on
	/// water.
	/// </summary>
	public void OnBtUp()
	{
        if (player.flyState == PlayerFlyState.fly) {
			return;
		}
		isJumpPressed = false;
        if (!player.isGrounded) {
            if (!player.skillMgr_SM.EnableDoubleJump || player.isDoubleJumped) {
				return;
			}
			player.isDoubleJumped = true;
		}
		if (!player.isOnWater) {
			player.velocity.y = player.GetJumpSpeed();
			player.OnActionComplete(PlayerAction.Jump);
		}
	}

	void Update()
	{
        // While riding this entity, vertical speed is set by height: below 40 gives 15, 40 to 60
        // gives 10, 60 to 80 gives 7; at 80 or above velocity.y is left as it is.
        if (player.isRiding == true && player.ridingEntity.entityID == 29) {
            if (player.transform.position.y < 40) {
                //飞行器开
                // power on
                player.velocity.y = 15;
            } else if (player.transform.position.y < 60) {
                //飞行 第一阶段
                // the first flying stage
                player.velocity.y = 10;
            } else if (player.transform.position.y < 80) {
                //飞行器最高点
                // the highest stage
                player.velocity.y = 7;
            }
        }
		// Map rotation runs before the pause check below, so the map can be turned while gameplay
		// input is stopped.
		if (mapCon.transform.gameObject.activeSelf) {
			if (Application.platform != RuntimePlatform.Android) {
				if (Input.GetMouseButtonDown (1)) {
					preTouchPos = Input.mousePosition;
				} else if (Input.GetMouseButton (1)) {
					Vector2 newTouchPos = Input.mousePosition;
					Vector2 deltaMove = newTouchPos - preTouchPos;
					preTouchPos = newTouchPos;
					mapCon.UpdateRotate (deltaMove);
				}
			} else {
				if (Input.touchCount > 0) {
					// Only the first touch with a fingerId from 0 to 9 that the joystick does not
					// own is used; every path through the inner block breaks out of the loop.
					for (int i = 0; i < Input.touchCount; i++) {
						Touch touch = Input.GetTouch (i);
						if (touch.fingerId < 10 && touch.fingerId >= 0) {
							if (!joyStick.isInActiveState || touch.fingerId != joyStick.currentTouchID) {
								// On release the last movement is still applied before the finger
								// is marked unused.
								if (touch.phase == TouchPhase.Began) {
									preTouchPosList [touch.fingerId] = touch.position;
									isTouchUseFlags [touch.fingerId] = true;
								} else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
									if (isTouchUseFlags [touch.fingerId]) {
										isTouchUseFlags[touch.fingerId] = false;
										Vector2 newTouchPos = touch.position; 
										mapCon.UpdateRotate(newTouchPos - preTouchPosList[touch.fingerId]);
										preTouchPosList[touch.fingerId] = newTouchPos; 
									}
								} else {
									// A finger seen mid-drag without a stored position is only
									// recorded this frame, so its first delta does not start from
									// a stale position.
									if (!isTouchUseFlags [touch.fingerId]) {
										preTouchPosList [touch.fingerId] = touch.position;
										isTouchUseFlags [touch.fingerId] = true;
										break;
									}
									Vector2 newTouchPos = touch.position;
									mapCon.UpdateRotate (newTouchPos - preTouchPosList [touch.fingerId]);
									preTouchPosList [touch.fingerId] = newTouchPos;
								}
								break;
							}
						}
					}
				}
			}
		}
		// Every step after this is skipped while the play UI is inactive, the game is paused or
		// the world is not loaded.
		if (!MonoInstance<GameSceneController>.instance.uiPlaying.gameObject.active || MonoInstance<TimeManager>.instance.IsPause || !MonoInstance<World>.instance.isLoaded) {
			return;
		}
		// Reset every frame, so without input from a source below the frame counts as no touch.
		currentTouchType = TouchType.None;
		Vector2 touchPos = Vector2.zero;
		// Tutorial mock input takes priority over real input. A mock Down is reported once and
		// turned into Stay, so later frames report Touching. The mock never reports Up here.
		if (MonoInstance<World>.instance.isTutorial && MonoInstance<TutorialManager>.instance.mockInput.IsEnabled) {
			if (MonoInstance<TutorialManager>.instance.mockInput.TouchType == MockInput.InputType.Down) {
				MonoInstance<TutorialManager>.instance.mockInput.TouchType = MockInput.InputType.Stay;
				touchPos = MonoInstance<TutorialManager>.instance.mockInput.TouchPosition;
				currentTouchType = TouchType.Down;
			} else if (MonoInstance<TutorialManager>.instance.mockInput.TouchType == MockInput.InputType.Stay) {
				touchPos = MonoInstance<TutorialManager>.instance.mockInput.TouchPosition;
				currentTouchType = TouchType.Touching;
			}
		} else if (Application.platform != RuntimePlatform.Android) {
			touchPos = Input.mousePosition;
			// IsUi is refreshed only on frames where the button is held, not on the press or
			// release frame.
			if (Input.GetMouseButtonDown(0)) {
				currentTouchType = TouchType.Down;
			} else if (Input.GetMouseButtonUp(0)) {
				currentTouchType = TouchType.Up;
			} else if (Input.GetMouseButton(0)) {
				currentTouchType = TouchType.Touching;
				Vector3 pos = new Vector3(touchPos.x, touchPos.y, 0);
				RaycastHit hit;
				GameObject go = UICamera.Raycast(pos, out hit) ? UICamera.lastHit.collider.gameObject : null;
				if (null != go) {
					IsUi = true;
				} else {
					IsUi = false;
				}
			}
			// Right-button drag turns the camera by the pixel delta since the previous frame.
			if (isRotatable) {
				if (Input.GetMouseButtonDown(1)) {
					preTouchPos = Input.mousePosition;
				} else if (Input.GetMouseButton(1)) {
					Vector2 newTouchPos = Input.mousePosition;
					Vector2 deltaMove = newTouchPos - preTouchPos;
					preTouchPos = newTouchPos;
					cameraController.UpdateRotate(deltaMove);
				}
			}
		} else {
			// The first touch not owned by the joystick becomes this frame's pointer; if none
			// qualifies, the type stays None.
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				if (!joyStick.isInActiveState || touch.fingerId != joyStick.currentTouchID) {
					touchPos = touch.position;
					currentTouchType = ConvertTouchType(touch.phase);
					break;
				}
			}
			// Same per-finger delta scheme as the map rotation above, but it feeds the camera and
			// needs isRotatable.
			if (Input.touchCount > 0 && isRotatable) {
				for (int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch(i);
					if (touch.fingerId < 10 && touch.fingerId >= 0) {
						if (!joyStick.isInActiveState || touch.fingerId != joyStick.currentTouchID) {
							if (touch.phase == TouchPhase.Began) {
								preTouchPosList [touch.fingerId] = touch.position;
								isTouchUseFlags [touch.fingerId] = true;
							} else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
								if (isTouchUseFlags [touch.fingerId]) {
									isTouchUseFlags[touch.fingerId] = false;
									Vector2 newTouchPos = touch.position; 
									cameraController.UpdateRotate(newTouchPos - preTouchPosList[touch.fingerId]);
									preTouchPosList[touch.fingerId] = newTouchPos; 
								}
							} else {
								if (!isTouchUseFlags [touch.fingerId]) {
									preTouchPosList [touch.fingerId] = touch.position;
									isTouchUseFlags [touch.fingerId] = true;
									break;
								}
								Vector2 newTouchPos = touch.position;
								cameraController.UpdateRotate (newTouchPos - preTouchPosList [touch.fingerId]);
								preTouchPosList [touch.fingerId] = newTouchPos;
							}
							break;
						}
					}
				}
			}
		}
		// The rect test is fixed at press time, so a drag that leaves the rect keeps working, and
		// a press outside is ignored until the next press.
		if (currentTouchType == TouchType.Down) {
			hasTouchInRect = hitInputRect.Contains(touchPos);
		}
		// Without a valid gesture, or when interaction is disabled outside mock tutorial input,
		// any running dig progress, the wireframe and dig audio are stopped.
		if (!hasTouchInRect || (!isInteractable && (!MonoInstance<World>.instance.isTutorial || !MonoInstance<TutorialManager>.instance.mockInput.IsEnabled))) {
			if (MonoInstance<GameSceneController>.instance.diggingProgress.IsPlaying() || MonoInstance<AABBWireFrame>.instance.gameObject.active) {
				if (MonoInstance<GameSceneController>.instance.diggingProgress.IsPlaying()) {
					MonoInstance<GameSceneController>.instance.diggingProgress.Stop();
				}
				MonoInstance<AABBWireFrame>.instance.Hide();
				MonoInstance<AudioManager>.instance.StopDigAudio();
			}
		} else {
			switch (currentTouchType) {
			// Starts a new gesture by recording where and when it began and clearing the hold and
			// drag flags.
			case TouchType.Down:
				touchStartPos = touchPos;
				touchStartTime = Time.time;
				hasTouchStay = false;
				hasTouchMoved = false;
				break;
			case TouchType.Up:
				// A gesture that became a hold ends as a hold, never as a tap, however little it
				// moved.
				if (hasTouchStay) {
					handHolder.state.OnInputTouchStayEnd(touchPos);
				} else if (Vector2.Distance(touchPos, touchStartPos) < maxDistance) {
					// Tapping with one of these two items while IsDurability is false opens a
					// purchase prompt instead of a click, for the entry in the currently selected
					// slot.
					if (!HandHolder._instance.IsDurability() && (MonoInstance<World>.instance.currentHoldItemId == Item.woodSword.id || MonoInstance<World>.instance.currentHoldItemId == Item.darkIronPickaxe.id)) {
						ItemPackageEntry itemPE = MonoInstance<World>.instance.itemPackage.GetItemPackageEntry(UIPlayingItemButtonEvent.currentIndex);
						int Price = MonoInstance<UIItemIconFactory>.instance.forPriceByid(itemPE.id);
						int id = itemPE.id;
						// Entries with ids 4, 1 or 5 show a toast instead of a prompt; the sword
						// and pickaxe prompts add durability, others add item count.
						if (itemPE.id != 4 &&
                            itemPE.id != 1 &&
						    itemPE.id != 5) {
							if (itemPE.id == Item.woodSword.id ||
							    itemPE.id == Item.darkIronPickaxe.id)
								MonoInstance<GameSceneController>.instance.uiPurchaseComfirmation
									.Show(GlobalStringManager.dict["purchase_additem"], Price, id, new PurchaseCallBack(MonoInstance<World>.instance.itemPackage.AddItemDurability), JumpType.AddItem);
							else {
								MonoInstance<GameSceneController>.instance.uiPurchaseComfirmation
									.Show(GlobalStringManager.dict["purchase_additem"], Price, id, new PurchaseCallBack(MonoInstance<World>.instance.itemPackage.AddItemNumber), JumpType.AddItem);
							}
						} else {
							HomeKey.showToast("Your base block is used up!");
						}
					} else {
						// The tap is dropped when the last held mouse frame was over UI.
						if (!IsUi) {
							handHolder.state.OnInputClick(touchPos);
						}
					}
				}
				// Runs after every release inside the rect, tap or not.
				MonoInstance<AABBWireFrame>.instance.Hide();
				break;
			case TouchType.Touching:
				// Timeline of a press: in the first 0.5 s each frame calls OnInputTouchStayPre and
				// marks a drag past 20 px. After that an undragged press starts a hold, and a
				// dragged one keeps getting OnInputTouchStayPre. Example: moving 25 px at 0.3 s
				// means no hold at 0.6 s.
				if (isDiggable || (MonoInstance<World>.instance.isTutorial && MonoInstance<TutorialManager>.instance.mockInput.IsEnabled)) {
					if (hasTouchStay) {
						if (!HandHolder._instance.IsDurability() && 
						    (MonoInstance<World>.instance.currentHoldItemId == Item.woodSword.id ||
						 MonoInstance<World>.instance.currentHoldItemId == Item.darkIronPickaxe.id) && !IsUi) {
							int x = MonoInstance<UIItemIconFactory>.instance.forPriceByid(MonoInstance<World>.instance.itemPackage.GetItemPackageEntry(UIPlayingItemButtonEvent.currentIndex).id);
							MoneyType n = MoneyType.Coin;
							MonoInstance<GameSceneController>.instance.uiPurchaseComfirmation
								.Show(GlobalStringManager.dict["purchase_additem"], x, n, new PurchaseCallBack(MonoInstance<World>.instance.itemPackage.AddItemDurability), JumpType.AddItem);
						} else {
							handHolder.state.OnInputTouchStay(touchPos);
						}
					} else if (Time.time - touchStartTime <= 0.5f) {
						if (Vector2.Distance(touchPos, touchStartPos) > 20) {
							hasTouchMoved = true;
						}
						handHolder.state.OnInputTouchStayPre(touchPos);
					} else if (!hasTouchMoved) {
						hasTouchStay = true;
						handHolder.state.OnInputTouchStayStart(touchPos);
					} else {
						handHolder.state.OnInputTouchStayPre(touchPos);
					}
				}
				break;
			}
		}

		// Joystick movement runs only on Android, because Start clears the joystick elsewhere.
		if (joyStick != null) {
			if (joyStick.isInActiveState && isMovable) {
				BlockType inBlock = GetInBlock();
				float speedY = joyStick.position.y;
				// Only the sign is kept: any upward stick gives +moveSpeed and downward gives
				// -moveSpeed, which sets the climb speed on a ladder.
				if (speedY > 0) {
					speedY = player.moveSpeed;
				} else if (speedY < 0) {
					speedY = -player.moveSpeed;
				}
				if (inBlock == BlockType.Ladder) {
					player.velocity.y = speedY;
					if (speedY < 0 && GetDownBlock() == BlockType.Ladder) {
						speedY = 0;
					}
					player.isInLadder = true;
				} else {
					player.isInLadder = false;
				}

				// Horizontal movement uses the raw stick position and is turned into world space
				// by SetVelocityByInput relative to the camera.
				Vector3 targetVelocity = Vector3.forward * joyStick.position.y;
				targetVelocity += Vector3.right * joyStick.position.x;
				player.SetVelocityByInput(targetVelocity, cameraTransform);
			} else {
				// With the stick released, horizontal speed stops at once.
				player.velocity.x = 0;
				player.velocity.z = 0;
				// Let go on a ladder, the player stays where he is; off it, he falls.
				player.isInLadder = GetInBlock() == BlockType.Ladder;
				if (player.isInLadder) {
					player.velocity.y = 0;
				}
			}
		} else if (isMovable) {
			// Keyboard movement off Android; the Vertical axis sign decides ladder climb speed as
			// in the joystick branch.
			BlockType inBlock = GetInBlock();
			float speedY = Input.GetAxis("Vertical");
			if (speedY > 0) {
				speedY = player.moveSpeed;
			} else if (speedY < 0) {
				speedY = -player.moveSpeed;
			}
			if (inBlock == BlockType.Ladder) {
				player.velocity.y = speedY;
				if (speedY < 0 && GetDownBlock() == BlockType.Ladder) {
					speedY = 0;
				}
				player.isInLadder = true;
			} else {
				player.isInLadder = false;
			}
			Vector3 targetVelocity = Vector3.forward * speedY;
			targetVelocity += Vector3.right * Input.GetAxis("Horizontal");

			player.SetVelocityByInput(targetVelocity, cameraTransform);
            // Q switches flight on or off; it can't start while riding. In flight, holding Z or X
            // gives vertical speed +1 or -1, and releasing either key sets it to 0.
            if (player.isGravity == true && Input.GetKeyDown(KeyCode.Q) && !player.isRiding) {
                player.isGravity = false;
				player.flyState = PlayerFlyState.fly;
            } else if (!player.isGravity && Input.GetKeyDown(KeyCode.Q)) {
				player.isGravity = true;
				player.flyState = PlayerFlyState.nofly;
			}
			if (player.flyState == PlayerFlyState.fly) {
				if (Input.GetKey(KeyCode.Z)) {
					player.velocity.y = 1;
				}
				if (Input.GetKeyUp(KeyCode.Z)) {
					player.velocity.y = 0;
				}
				if (Input.GetKey(KeyCode.X)) {
					player.velocity.y = -1;
				}
				if (Input.GetKeyUp(KeyCode.X)) {
					player.velocity.y = 0;
				}
			}
		}
		// UI buttons in flight: fly-down alone gives -2, jump alone gives +2; otherwise speed is
		// set to 0 unless Z or X is held.
		if(player.flyState == PlayerFlyState.fly){
			if (isFlyDown && !isJumpPressed) {
				player.velocity.y = -2;
			} else if (!isFlyDown && isJumpPressed) {
				player.velocity.y = 2;
			}else if (!Input.GetKey(KeyCode.Z) && !Input.GetKey(KeyCode.X)) {
				player.velocity.y = 0;
			}
		}
        
				
		// The water step is skipped when time is nearly stopped or the frame time is tiny.
		float dt = Time.deltaTime;
		if (Time.timeScale >= 0.1f && dt >= 0.0001f) {
			if (dt > MAX_DELTA_TIME) {
				dt = MAX_DELTA_TIME;
			}
			if (player.isOnWater) {
				// Sinking is slowed more the faster it is. Example: at velocity.y -5 the target is
				// 0.3*25+8 = 15.5, and at dt 1/60 the speed rises by about 0.52 to about -4.48;
				// while rising it uses a fixed 8.
				float targetSpeed = 0.3f * player.velocity.y * player.velocity.y + 8;
				if (player.velocity.y > 0) {
					targetSpeed = 8;
				}
				player.velocity.y += targetSpeed * dt * 2;
				// Holding jump adds 7*dt more lift, about 0.12 per frame at 60 fps, until upward
				// speed reaches 2.
				if (isJumpPressed && player.velocity.y < 2) {
					player.velocity.y += 3.5f * dt * 2;
				}
			}
		}
	}
}
