/*
 * Drives the tutorial world's lesson as a state machine over Step. EnterStep prepares each step as
 * it begins: it gives items, lays blocks, unlocks parts of the UI, shows the message and restarts
 * the step timer. NextStep moves to the next enum value. Update polls each frame the steps that
 * wait on crafting, digging, time, fuel, baking or the portal. Steps that wait on placing a block
 * or on choosing the bread recipe advance only through InsertPlacedBlock, SelectCompound or
 * AddCompoundToQueue. IsFuelOK, IsConverterFinished and WheatPos are read here but never set in
 * this class.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scripted lesson of the tutorial world, one step after the other: a message says what to do, and the step
/// ends when the player has done it (the game's hooks report placed blocks and the oven's use; the package is
/// watched for crafted items). The lesson follows the tutorial's four recipes (planks, crafting table, wood sword,
/// bread), then opens a portal; at the end the player goes on to the newest saved world.
/// </summary>
public class TutorialManager : MonoInstance<TutorialManager>
{
    /// <summary>
    /// Listed in lesson order, since NextStep adds one; a new step must go where it belongs and get
    /// a case in EnterStep and in Update or a hook.
    /// </summary>
    private enum Step
    {
        NotStarted,
        Welcome,
        CraftPlanks,
        CraftTable,
        PlaceTable,
        CraftSword,
        DigGrass,
        PlantWheat,
        Harvest,
        PlaceOven,
        AddFuel,
        SelectBread,
        QueueBread,
        WaitBread,
        TakeBread,
        PlacePortal,
        OpenPortal,
        Finished
    }

    // Seconds that the welcome and the last message stay before the lesson goes on, and that the digging is shown.
    private const float WELCOME_TIME = 4f;
    private const float FINISH_TIME = 5f;
    private const float MOCK_DIG_TIME = 3f;

    // Ticks of growth that ripen the planted wheat at once.
    private const int RIPEN_TICKS = 1000;

    /// <summary>
    /// The eight blocks around the player at feet height; the player's own block is left out.
    /// </summary>
    private static readonly Vector3i[] grassOffsets =
    {
        new Vector3i(-1, 0, -1), new Vector3i(-1, 0, 0), new Vector3i(-1, 0, 1), new Vector3i(0, 0, -1),
        new Vector3i(0, 0, 1), new Vector3i(1, 0, -1), new Vector3i(1, 0, 0), new Vector3i(1, 0, 1)
    };

    /// <summary>
    /// EnterStep presses this touch at the screen's centre for DigGrass, and Update releases it
    /// after MOCK_DIG_TIME.
    /// </summary>
    public MockInput mockInput = new MockInput();
    public bool forbidFurnance = true;
    public bool fullDropProbability;
    public bool unlockPortal;
    public bool IsFuelOK;
    public bool IsConverterFinished;
    public Vector3i WheatPos;
    public Vector3i OvenPos;

    /// <summary>
    /// Stays NotStarted until ChangeAfterDark; Update does nothing in that state.
    /// </summary>
    private Step step = Step.NotStarted;
    /// <summary>
    /// Realtime at which the current step was entered; the delays of Welcome, DigGrass and Finished
    /// are measured from it.
    /// </summary>
    private float stepStartTime;
    private TutorialMessageEntry currentMessage;
    /// <summary>
    /// Cells that PlaceGrassAroundPlayer turned into grass; empty when none of the eight cells was
    /// air over a solid block.
    /// </summary>
    private List<Vector3i> grassPositions = new List<Vector3i>();
    /// <summary>
    /// Lets Harvest ripen the wheat on its first Update only.
    /// </summary>
    private bool isWheatRipened;

    private void Start()
    {
        // Outside the tutorial this component does nothing.
        if (!MonoInstance<World>.instance.isTutorial)
        {
            return;
        }
        // All game screens start hidden, and the oven's fuel stays locked until AddFuel;
        // ChangeAfterDark shows the playing screen when the lesson begins.
        GameSceneController scene = MonoInstance<GameSceneController>.instance;
        scene.uiPlaying.Hide();
        scene.uiPackage.Hide();
        scene.uiConverter.Hide();
        scene.uiPause.Hide();
        scene.uiShop.Hide();
        scene.uiChest.Hide();
        scene.uiPortal.Hide();
        scene.uiRevive.Hide();
        scene.uiConverter.forbidFuel = true;
    }

    /// <summary>
    /// The black mask has faded away: the first time, after the world has loaded, the lesson begins.
    /// </summary>
    public void ChangeAfterDark()
    {
        // The step check keeps later fades from restarting the lesson.
        if (step == Step.NotStarted)
        {
            ShowUIPlaying();
            EnterStep(Step.Welcome);
        }
    }

    /// <summary>
    /// A screen was closed: back to the playing screen.
    /// </summary>
    public void ShowUIPlaying()
    {
        MonoInstance<GameSceneController>.instance.uiPlaying.Show();
    }

    /// <summary>
    /// Whether the block may be placed there now: only the block that the current step asks for, and anything once
    /// the lesson is over.
    /// </summary>
    public bool CheckBuildingComplete(BlockType addBlockType, Vector3i pos)
    {
        // Outside the four placing steps GetBlockToPlace gives Air, so a real block is refused
        // there: during CraftSword, for example, a crafting table cannot be placed.
        return step == Step.Finished || addBlockType == GetBlockToPlace();
    }

    public void InsertPlacedBlock(BlockType addBlockType)
    {
        // The step moves on at once, so a second block of the same type does not skip another
        // step.
        if (step != Step.Finished && addBlockType == GetBlockToPlace())
        {
            NextStep();
        }
    }

    public void SelectCompound(Compound c)
    {
        // Only the bread recipe counts, and only in its own step.
        if (step == Step.SelectBread && c.itemTo == Item.bread.id)
        {
            NextStep();
        }
    }

    public void AddCompoundToQueue(Compound c)
    {
        if (step == Step.QueueBread && c.itemTo == Item.bread.id)
        {
            NextStep();
        }
    }

    private BlockType GetBlockToPlace()
    {
        switch (step)
        {
            case Step.PlaceTable:
                return BlockType.CraftingTable;
            case Step.PlantWheat:
                return BlockType.Wheat;
            case Step.PlaceOven:
                return BlockType.Oven;
            case Step.PlacePortal:
                return BlockType.PortalBase;
        }
        // Air stands for no block asked for.
        return BlockType.Air;
    }

    private void NextStep()
    {
        // Not reached from Finished: each caller first checks for a step before Finished.
        EnterStep(step + 1);
    }

    private void EnterStep(Step newStep)
    {
        step = newStep;
        // Restarting the timer here makes each step measure its delay from its own start.
        stepStartTime = MonoInstance<TimeManager>.instance.realtime;
        World world = MonoInstance<World>.instance;
        ItemPackage package = world.itemPackage;
        GameSceneController scene = MonoInstance<GameSceneController>.instance;
        switch (step)
        {
            case Step.Welcome:
                ShowStepMessage("Welcome! Let's learn how to live in this world.");
                break;
            case Step.CraftPlanks:
                package.AddItem(Block.wood.blockID, 2);
                ShowStepMessage("Here is some wood. Open your package, tap Craft and make wood planks from it.");
                break;
            case Step.CraftTable:
                ShowStepMessage("Now craft a crafting table from four wood planks.");
                break;
            case Step.PlaceTable:
                ShowStepMessage("Put the crafting table in your hand and tap the ground to place it.");
                break;
            case Step.CraftSword:
                package.AddItem(Item.woodStick.id, 1);
                ShowStepMessage("Here is a stick. Tap the crafting table and make a wood sword.");
                break;
            case Step.DigGrass:
                PlaceGrassAroundPlayer();
                LookAtGrass();
                // Set for this step only and cleared again in PlantWheat.
                fullDropProbability = true;
                // The touch sits at the screen's centre, where LookAtGrass has just turned the
                // view.
                mockInput.TouchPosition = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
                mockInput.TouchType = MockInput.InputType.Down;
                mockInput.IsEnabled = true;
                ShowStepMessage("Hold your finger on the grass to dig it.");
                break;
            case Step.PlantWheat:
                // Clears the digging aids in case the grass was dug before Update released the
                // touch.
                fullDropProbability = false;
                mockInput.IsEnabled = false;
                mockInput.TouchType = MockInput.InputType.None;
                package.AddItem(Block.wheat.blockID, 1);
                // Farmland is laid as the step begins, so the seed has somewhere to go.
                PlaceFarmlandBesidePlayer();
                ShowStepMessage("You found wheat seeds. Plant them on the farmland.");
                break;
            case Step.Harvest:
                isWheatRipened = false;
                ShowStepMessage("Your wheat grows ripe. Dig it to harvest it.");
                break;
            case Step.PlaceOven:
                // Tops the ripe wheat up to four: a player holding 1 gets 3, and one holding 5
                // gets none.
                if (package.GetItemCount(Item.ripeWheat.id) < 4)
                {
                    package.AddItem(Item.ripeWheat.id, 4 - package.GetItemCount(Item.ripeWheat.id));
                }
                package.AddItem(Block.oven.blockID, 1);
                ShowStepMessage("Four ripe wheat bake a bread. Place this oven.");
                break;
            case Step.AddFuel:
                // The oven's fuel has been locked since Start; it opens only now.
                forbidFurnance = false;
                scene.uiConverter.forbidFuel = false;
                scene.uiConverter.buttonMask.active = false;
                package.AddItem(Block.wood.blockID, 2);
                ShowStepMessage("Tap the oven and put some wood in it as fuel.");
                break;
            case Step.SelectBread:
                // The recipe list opens only after the fuel step.
                scene.uiConverter.itemListButtonMask.active = false;
                scene.uiConverter.itemList.enabled = true;
                ShowStepMessage("Choose the bread.");
                break;
            case Step.QueueBread:
                ShowStepMessage("Add the bread to the oven's queue.");
                break;
            case Step.WaitBread:
                // Cleared so that a finish reported earlier does not skip the wait.
                IsConverterFinished = false;
                ShowStepMessage("The bread is baking. Wait until it is done.");
                break;
            case Step.TakeBread:
                ShowStepMessage("The bread is done. Tap it to take it.");
                break;
            case Step.PlacePortal:
                package.AddItem(Block.portalBase.blockID, 1);
                package.AddItem(Item.amethystOre.id, 1);
                ShowStepMessage("Portals take you far away. Place this portal base.");
                break;
            case Step.OpenPortal:
                unlockPortal = true;
                ShowStepMessage("Tap the portal base and open it with the amethyst.");
                break;
            case Step.Finished:
                ShowStepMessage("Well done! You are ready for your own world.");
                break;
        }
        // Refreshes the HUD's short package so the items given above show at once.
        scene.uiPlaying.RefreshShortPackage();
    }

    private void ShowStepMessage(string message)
    {
        // Kept so that Finished can close this message itself.
        currentMessage = MonoInstance<GameSceneController>.instance.uiMessage.ShowMessage(message, UIMessage.MessageSize.Medium, UIMessage.MessagePosition.Top);
    }

    // The block (world coordinates) in which the player's feet are.
    private Vector3i GetPlayerBlock()
    {
        World world = MonoInstance<World>.instance;
        Vector3 pos = world.obleTro_Man.pos;
        // Adding centerAxis turns the scene position into world block coordinates; LookAtGrass
        // subtracts it again.
        return new Vector3i(MathHelper.FastFloor(pos.x), MathHelper.FastFloor(pos.y), MathHelper.FastFloor(pos.z)) + world.centerAxis;
    }

    private void PlaceGrassAroundPlayer()
    {
        Map map = MonoInstance<World>.instance.map;
        Vector3i center = GetPlayerBlock();
        // Cleared first, so IsGrassDug watches only this step's grass.
        grassPositions.Clear();
        for (int i = 0; i < grassOffsets.Length; i++)
        {
            Vector3i p = center + grassOffsets[i];
            // A cell is used only if it exists, is air and stands on a solid block, so the grass
            // never floats.
            if (map.IsBlockExist(p.x, p.y, p.z) && map.GetBlockType(p.x, p.y, p.z) == BlockType.Air
                && map.GetBlock(p.x, p.y - 1, p.z).IsSolid())
            {
                SetBlock(map, p, BlockType.Grass);
                grassPositions.Add(p);
            }
        }
    }

    // The camera turns to the laid grass nearest to where it looks, so that the finger in the middle of the screen digs
    // that grass.
    private void LookAtGrass()
    {
        Transform eyes = Camera.mainCamera.transform;
        Vector3 nearest = eyes.forward;
        // The largest dot product marks the smallest angle to the current view; with no grass the
        // current forward direction is kept.
        float bestDot = -1f;
        for (int i = 0; i < grassPositions.Count; i++)
        {
            // Aims at the block's horizontal middle, 0.3 above its floor, after turning world
            // coordinates back into scene ones.
            Vector3 direction = ((Vector3)(grassPositions[i] - MonoInstance<World>.instance.centerAxis) + new Vector3(0.5f, 0.3f, 0.5f) - eyes.position).normalized;
            float dot = Vector3.Dot(direction, eyes.forward);
            if (dot > bestDot)
            {
                bestDot = dot;
                nearest = direction;
            }
        }
        eyes.parent.rotation = Quaternion.LookRotation(nearest);
    }

    private void PlaceFarmlandBesidePlayer()
    {
        Map map = MonoInstance<World>.instance.map;
        Vector3i center = GetPlayerBlock();
        // Tries the cells 2, 3 and 4 blocks along +x, one below the feet, each on its own.
        for (int i = 2; i <= 4; i++)
        {
            Vector3i p = new Vector3i(center.x + i, center.y - 1, center.z);
            // Only grassland or dirt with air above becomes farmland.
            if (map.IsBlockExist(p.x, p.y, p.z) && map.IsAirBlock(p.x, p.y + 1, p.z)
                && (map.GetBlockType(p.x, p.y, p.z) == BlockType.GrassLand || map.GetBlockType(p.x, p.y, p.z) == BlockType.Dirt))
            {
                SetBlock(map, p, BlockType.FarmLand);
            }
        }
    }

    // The planted wheat grows as if a long time had passed.
    private void RipenWheat()
    {
        World world = MonoInstance<World>.instance;
        Map map = world.map;
        if (map.IsBlockExist(WheatPos.x, WheatPos.y, WheatPos.z) && map.GetBlockType(WheatPos.x, WheatPos.y, WheatPos.z) == BlockType.Wheat)
        {
            // The shift picks the chunk, and the mask gives the position inside it.
            Chunk chunk = map.GetChunk(WheatPos.x >> Chunk.SIZE_X_BITS, WheatPos.z >> Chunk.SIZE_Z_BITS);
            Block.wheat.UpdateTick(world, chunk, WheatPos.x & Chunk.SIZE_X_MASK, WheatPos.y, WheatPos.z & Chunk.SIZE_Z_MASK, RIPEN_TICKS);
            chunk.isBlockDirty = true;
        }
    }

    private void SetBlock(Map map, Vector3i p, BlockType type)
    {
        Chunk chunk = map.GetChunk(p.x >> Chunk.SIZE_X_BITS, p.z >> Chunk.SIZE_Z_BITS);
        chunk.SetBlockType(p.x & Chunk.SIZE_X_MASK, p.y, p.z & Chunk.SIZE_Z_MASK, type);
        // Metadata is reset to 0 so that nothing of the old block carries over.
        chunk.SetBlockMetaData(p.x & Chunk.SIZE_X_MASK, p.y, p.z & Chunk.SIZE_Z_MASK, 0);
        chunk.isBlockDirty = true;
        chunk.markedUpdate = true;
    }

    /// <summary>
    /// True once any laid grass is no longer grass; an empty list gives false, which is why Update
    /// also checks Count.
    /// </summary>
    private bool IsGrassDug()
    {
        Map map = MonoInstance<World>.instance.map;
        for (int i = 0; i < grassPositions.Count; i++)
        {
            Vector3i p = grassPositions[i];
            if (map.GetBlockType(p.x, p.y, p.z) != BlockType.Grass)
            {
                return true;
            }
        }
        return false;
    }

    private void Update()
    {
        World world = MonoInstance<World>.instance;
        // Nothing happens before the lesson has begun or while the world is not loaded.
        if (!world.isTutorial || step == Step.NotStarted || !world.isLoaded)
        {
            return;
        }
        ItemPackage package = world.itemPackage;
        // Seconds spent in the current step, in realtime.
        float stepTime = MonoInstance<TimeManager>.instance.realtime - stepStartTime;
        switch (step)
        {
            case Step.Welcome:
                if (stepTime >= WELCOME_TIME)
                {
                    NextStep();
                }
                break;
            case Step.CraftPlanks:
                if (package.GetItemCount(Block.woodPlank.blockID) >= 8)
                {
                    NextStep();
                }
                break;
            case Step.CraftTable:
                if (package.GetItemCount(Block.craftingTable.blockID) >= 1)
                {
                    NextStep();
                }
                break;
            case Step.CraftSword:
                if (package.GetItemCount(Item.woodSword.id) >= 1)
                {
                    NextStep();
                }
                break;
            case Step.DigGrass:
                // Releases the fake touch after MOCK_DIG_TIME whether or not the grass is dug, so
                // the player digs the rest.
                if (mockInput.IsEnabled && stepTime >= MOCK_DIG_TIME)
                {
                    mockInput.IsEnabled = false;
                    mockInput.TouchType = MockInput.InputType.None;
                }
                // With no grass laid the step is passed over rather than left stuck.
                if (IsGrassDug() || grassPositions.Count == 0)
                {
                    NextStep();
                }
                break;
            case Step.Harvest:
                // The wheat is placed (and WheatPos set) only after the step began.
                if (!isWheatRipened)
                {
                    // Tried once: if the block at WheatPos is not wheat yet, RipenWheat changes
                    // nothing and is not called again.
                    RipenWheat();
                    isWheatRipened = true;
                }
                else if (world.map.GetBlockType(WheatPos.x, WheatPos.y, WheatPos.z) != BlockType.Wheat)
                {
                    NextStep();
                }
                break;
            case Step.AddFuel:
                if (IsFuelOK)
                {
                    NextStep();
                }
                break;
            case Step.WaitBread:
                if (IsConverterFinished)
                {
                    NextStep();
                }
                break;
            case Step.TakeBread:
                if (package.GetItemCount(Item.bread.id) >= 1)
                {
                    NextStep();
                }
                break;
            case Step.OpenPortal:
                // Any active main portal ends the step.
                if (world.portalController.GetPortalList(PortalType.Main).Exists(portal => portal.isActive))
                {
                    NextStep();
                }
                break;
            case Step.Finished:
                // currentMessage is cleared below, so the new world is entered only once.
                if (currentMessage != null && stepTime >= FINISH_TIME)
                {
                    currentMessage.ShowOver();
                    currentMessage = null;
                    MonoInstance<GameSceneController>.instance.EnterNewWorldFromTutorial();
                }
                break;
        }
    }
}
