// The crafting part of the scene: the recipe and resource managers with their tables, the
// resource chunks, the holder blocks (conveyor, collector, silo, receiver, delivery cannon,
// generator, fabricator, factory, transporter), the item icons and the fabricator screen.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// The recipe table built below. It is also handed to the RecipeManager, so what it holds is
    /// what that manager knows.
    /// </summary>
    public static RecipeTable Recipes { get; private set; }
    /// <summary>
    /// Chunk sale values, one definition per chunk type in the crafting list, handed to the
    /// ResourceManager.
    /// </summary>
    public static ResourceTable ResourceDefinitions { get; private set; }

    /// <summary>
    /// Each of these gets a pickup-ready prefab and an icon, in this order, before the two block
    /// icons are appended.
    /// </summary>
    static readonly ChunkTypes[] k_CraftingChunks =
    {
        ChunkTypes.Wood, ChunkTypes.Stone, ChunkTypes.Rubber, ChunkTypes.Sap, ChunkTypes.Biofuel, ChunkTypes.AmethystOre, ChunkTypes.AmethystCrystal
    };

    /// <summary>
    /// Expects to run after the parts of the scene whose prefabs it reuses or extends. Chunk
    /// prefabs already in ItemPrefabs are reused, not duplicated. The ColliderSwapper pass near the
    /// end reaches only the block prefabs added by that point, so blocks created after this call do
    /// not get one.
    /// </summary>
    static void CreateCrafting(GameObject singleton, Transform canvas, UIScreen[] screens)
    {
        // Keys takes (time, value) pairs. For example, liftVsHeight runs through (0, 2), (1, 1)
        // and (2, 0), so lift falls from 2 at height 0 to 0 at height 2, while inPullVsHeight
        // holds 1 from -1 to 1.
        singleton.GetComponent<Globals>().holdBeamFloatParams = new Globals.HoldBeamFloatParams
        {
            inPullVsHeight = Keys(-1f, 1f, 1f, 1f),
            pullProfile = Keys(0f, 0f, 1f, 1f),
            liftVsHeight = Keys(0f, 2f, 1f, 1f, 2f, 0f),
            pullStrength = 20f,
            columnRadius = 0.5f,
            dropRadius = 4f,
            maxHeightBelow = 2f,
            tangentialDrag = 1f,
            dragSpeedLowerBound = 2f,
            topItemLiftFactor = 1.1f,
            belowZeroExtraLiftMax = 1f,
            belowZeroExtraLiftFactor = 1f,
            liftFactorCorrection = 0.1f,
            liftFactorDamping = 0.1f,
            readySpinSpeed = 1f,
            spinTorqueRatio = new ModuleHoldingBeam.ScaleRatio { maxOutput = 5f, maxInput = 1f }
        };

        // Nine sprites in all: seven chunks, then the standard block and the wheel.
        var icons = new List<ManUI.ItemSprite>();
        foreach (ChunkTypes chunk in k_CraftingChunks)
        {
            // Also makes sure the prefab carries a ResourcePickup.
            Visible prefab = CraftingChunk(chunk);
            icons.Add(new ManUI.ItemSprite { m_Item = prefab.m_ItemType, m_Sprite = ItemIcon(chunk.ToString()) });
        }
        foreach (BlockTypes type in new[] { BlockTypes.GSOBlock_111, BlockTypes.GSOWheel_111 })
        {
            icons.Add(new ManUI.ItemSprite { m_Item = new ItemTypeInfo(ObjectTypes.Block, (int)type), m_Sprite = ItemIcon(type.ToString()) });
        }
        // The singleton root is still inactive here, so the includeInactive flag is needed.
        // Without it the search finds nothing and indexing the empty array throws.
        singleton.GetComponentsInChildren<ManUI>(true)[0].m_ItemSprites = icons.ToArray();

        // Two lists. The fabricator picks its list by the name "Refining", so renaming a list
        // detaches it. For example, a standard block costs 10 and two stone chunks.
        Recipes = ScriptableObject.CreateInstance<RecipeTable>();
        Recipes.m_RecipeLists.Add(MakeRecipeList("Blocks",
            MakeRecipe(ItemOf(BlockTypes.GSOBlock_111), 10, RecipeInput(ChunkTypes.Stone, 2)),
            MakeRecipe(ItemOf(BlockTypes.GSOWheel_111), 20, RecipeInput(ChunkTypes.Wood, 1), RecipeInput(ChunkTypes.Rubber, 1))));
        Recipes.m_RecipeLists.Add(MakeRecipeList("Refining",
            MakeRecipe(ItemOf(ChunkTypes.AmethystCrystal), 5, RecipeInput(ChunkTypes.AmethystOre, 2)),
            MakeRecipe(ItemOf(ChunkTypes.Biofuel), 5, RecipeInput(ChunkTypes.Wood, 2))));
        // Manager adds a child of the singleton named after the type, carrying the RecipeManager.
        Manager<RecipeManager>(singleton).recipeTable = Recipes;

        ResourceDefinitions = ScriptableObject.CreateInstance<ResourceTable>();
        // The name of each definition is the enum name, such as "Wood", which sells for 20.
        ResourceDefinitions.resources = new[]
        {
            ResourceDef(ChunkTypes.Wood, 20), ResourceDef(ChunkTypes.Stone, 15), ResourceDef(ChunkTypes.Rubber, 30), ResourceDef(ChunkTypes.Sap, 10),
            ResourceDef(ChunkTypes.Biofuel, 25), ResourceDef(ChunkTypes.AmethystOre, 40), ResourceDef(ChunkTypes.AmethystCrystal, 100)
        };
        Manager<ResourceManager>(singleton).m_ResourceTable = ResourceDefinitions;

        // One beam, parented under the inactive Prefabs holder so it never wakes, is shared as the
        // effect prefab of every holder below.
        WibbleBeam beam = new GameObject("Beam").AddComponent<WibbleBeam>();
        beam.transform.SetParent(Prefabs, false);

        // A conveyor holds one item at a time and passes it on to the holder next in turn.
        TankBlock conveyor = BlockPrefab(BlockTypes.GSOConveyor_111, null, typeof(ModuleHoldBeam));
        // Capacity 1 is what makes the conveyor carry one item at a time.
        FloatingHolder(conveyor, beam, 1);

        // A collector picks up loose chunks within 3 m, floats them in four columns and passes
        // them on.
        TankBlock collector = BlockPrefab(BlockTypes.EXPBaseCollector_111, null, typeof(ModuleHoldPickup), typeof(ModuleHoldBeam));
        ModuleHolding collecting = FloatingHolder(collector, beam, 4);
        // Four contents and four stacks match the four floating columns.
        collecting.m_Collector = true;
        collector.GetComponent<ModuleHoldBeam>().m_NumStacks = 4;

        // A silo stores up to four items and delivers them to the receivers of other techs.
        TankBlock silo = BlockPrefab(BlockTypes.GSOSilo_111, null, typeof(ModuleHoldBeam));
        // The deliverer flag pairs with the receiver flag below; both holders take four items.
        FloatingHolder(silo, beam, 4).m_Deliverer = true;

        // A receiver takes items from the delivering holders of other techs within 3 m.
        TankBlock receiver = BlockPrefab(BlockTypes.GSOReceiver_111, null, typeof(ModuleHoldPickup), typeof(ModuleHoldBeam));
        FloatingHolder(receiver, beam, 4).m_Receiver = true;

        // The delivery cannon sells the chunks passed to it.
        TankBlock cannon = BlockPrefab(BlockTypes.GSODeliCannon_111, null, typeof(ModuleDeliCannon));
        // The cannon never passes its items on, so chunks passed to it stay for selling.
        cannon.GetComponent<ModuleHolding>().m_PassingMode = ModuleHolding.PassingMode.Never;
        HolderAnims(cannon);
        // The effect is a child of the block, so every copy of the cannon brings its own.
        Child<ParticleSystem>(cannon.gameObject, "Launch Effect");

        // The generator burns fuel chunks into its tech's energy store.
        TankBlock generator = BlockPrefab(BlockTypes.GSOGenerator_111, null, typeof(ModuleGenerator));
        ModuleGenerator burning = generator.GetComponent<ModuleGenerator>();
        // The generator and its store both use the electric type, so what is burnt feeds this
        // store.
        burning.m_EnergyType = EnergyRegulator.EnergyType.Electric;
        // Sap gives 20 and biofuel 50. Chunks of other types are not listed.
        burning.m_Consumables = new[]
        {
            new ModuleGenerator.Consumable { item = ItemOf(ChunkTypes.Sap), powerOutput = 20f },
            new ModuleGenerator.Consumable { item = ItemOf(ChunkTypes.Biofuel), powerOutput = 50f }
        };
        ModuleEnergy store = generator.GetComponent<ModuleEnergy>();
        store.m_StorageType = EnergyRegulator.EnergyType.Electric;
        store.m_StorageCapacity = 100f;
        HolderAnims(generator);

        // The fabricator refines what it holds when it matches a refining recipe.
        TankBlock fabricator = BlockPrefab(BlockTypes.GSOFabricator1_111, null, typeof(ModuleFabricator));
        ModuleFabricator refining = fabricator.GetComponent<ModuleFabricator>();
        // Must match the name given to the refining recipe list above.
        refining.m_RecipeListNames = new[] { "Refining" };
        refining.m_RecipeOutputs = new ItemTypeInfo[0];
        // Same four-item floating layout as the collector, and the consume animations come from
        // HolderAnims.
        FloatingHolder(fabricator, beam, 4);
        HolderAnims(fabricator);
        Child<Spinner>(fabricator.gameObject, "Spinner");

        // The factory builds what the player queues on its screen from the chunks it picks up.
        TankBlock factoryBlock = BlockPrefab(BlockTypes.GSOFabricator2_211, new[] { Vector3.zero, Vector3.right }, typeof(ModuleFactory), typeof(ModuleVision));
        // The factory fills cells (0,0,0) and (1,0,0). BlockPrefab then gives it two colliders and
        // ten attach points, five free faces per cell. The attractor at (0.5, 0.5, 0) sits over
        // the seam between the cells, at the top face.
        HoldingBeam(factoryBlock, beam, new Vector3(0.5f, 0.5f, 0f));
        ModuleFactory factory = factoryBlock.GetComponent<ModuleFactory>();
        factory.m_UIScreenName = "Factory";
        factory.m_UIDescription = "Builds blocks and refines ore from the chunks it picks up.";
        factory.m_MyScreenType = ManUI.ScreenType.Fabricator;
        // Two block recipes and one chunk recipe. Each appears in the recipe tables above.
        factory.m_BlockRecipes = new[] { BlockTypes.GSOBlock_111, BlockTypes.GSOWheel_111 };
        factory.m_ChunkRecipes = new[] { ChunkTypes.AmethystCrystal };
        factory.m_DefaultQueuedRecipes = new ItemTypeInfo[0];
        // Three animations; unlike HolderAnims, there is no fourth one.
        ModuleHoldingAnim factoryAnims = factoryBlock.GetComponent<ModuleHoldingAnim>();
        factoryAnims.animations = new[]
        {
            new ModuleHoldingAnim.Animation { duration = 1f, scalingCurve = Keys(0f, 1f, 1f, 0f), scaleMax = 1f, killWhenFinished = true },
            new ModuleHoldingAnim.Animation { duration = 0.5f, scalingCurve = Keys(0f, 0f, 1f, 1f), scaleMax = 1f, movementCurveY = Keys(0f, 0f, 1f, 1f), movementMax = 0.5f },
            new ModuleHoldingAnim.Animation { duration = 0.5f, movementCurveY = Keys(0f, 0f, 1f, 1f), movementMax = 10f, lerpMovement = false }
        };
        Child<Spinner>(factoryBlock.gameObject, "Spinner");

        // A transporter: the older holder beam on its own. It picks up loose chunks and blocks
        // within its range and passes them to the holder beams beside it.
        TankBlock transporter = BlockPrefab(BlockTypes.EXPBaseTransporter_111, null, typeof(ModuleHoldingBeam), typeof(ModuleVision));
        // With one cell at the origin, (0, 0.5, 0) is the centre of the block's top face.
        HoldingBeam(transporter, beam, new Vector3(0f, 0.5f, 0f));
        transporter.GetComponent<ModuleHoldingBeam>().isStorage = true;

        // Every block can be carried by a holder beam.
        foreach (Visible item in ItemPrefabs.Where(v => v.block && !v.GetComponent<ColliderSwapper>()))
        {
            item.gameObject.AddComponent<ColliderSwapper>();
        }

        // Built last, once all the blocks and chunks it shows exist.
        CreateFabricatorScreen(canvas, screens);
    }

    static void CreateFabricatorScreen(Transform canvas, UIScreen[] screens)
    {
        // The screen's type matches the factory's m_MyScreenType, which is Fabricator.
        var fabricator = Screen<UIScreenFabricator>(canvas, "Fabricator", screens, ManUI.ScreenType.Fabricator);
        fabricator.m_Title = Label(fabricator.transform, "Title", "");
        fabricator.m_Description = Label(fabricator.transform, "Description", "");
        GameObject current = UIObject(fabricator.transform, "Current Item");
        fabricator.m_CurrentItem = current.AddComponent<UICurrentItem>();
        fabricator.m_CurrentItem.m_Image = current.AddComponent<Image>();
        fabricator.m_CurrentItem.m_EmptySprite = ItemIcon("Empty");
        fabricator.m_RecipeGrid = (RectTransform)UIObject(fabricator.transform, "Recipes").transform;
        // The card is a prefab under the inactive Prefabs holder, copied per recipe.
        fabricator.m_RecipePrefab = RecipeCardPrefab();

        Transform queue = UIObject(fabricator.transform, "Queue").transform;
        Sprite repeat = ItemIcon("Repeat");
        Sprite noRepeat = ItemIcon("No Repeat");
        Sprite empty = ItemIcon("Empty");
        // Five slots named Queue 1 to Queue 5. Their buttons take numbered names too; the click
        // command finds controls by object name and takes the first match, so a repeated name
        // would leave all but one out of reach.
        fabricator.m_QueueSlots = new UIQueueResource[5];
        for (int i = 0; i < fabricator.m_QueueSlots.Length; i++)
        {
            var slot = UIObject(queue, "Queue " + (i + 1)).AddComponent<UIQueueResource>();
            slot.m_Name = Label(slot.transform, "Item " + (i + 1), "");
            slot.m_Image = UIObject(slot.transform, "Icon").AddComponent<Image>();
            slot.m_CancelButton = Button(slot.transform, "Cancel " + (i + 1), null);
            slot.m_RepeatButton = Button(slot.transform, "Repeat " + (i + 1), null);
            // The repeat button gets an Image of its own, which shows whichever of the repeat and
            // no-repeat sprites applies.
            slot.m_RepeatButton.image = slot.m_RepeatButton.gameObject.AddComponent<Image>();
            slot.m_Repeat = repeat;
            slot.m_NoRepeat = noRepeat;
            slot.m_Empty = empty;
            // Each slot starts empty, after all three of its sprites are assigned.
            slot.SetEmpty();
            fabricator.m_QueueSlots[i] = slot;
        }
        // The last control on the screen.
        BackButton(fabricator.transform, "Back", true);
    }

    // A recipe card: the whole card is the button that queues the recipe; it shows the output's
    // name and icon and an icon with a count for each input.
    static UIRecipe RecipeCardPrefab()
    {
        // The per-input icon prefab, fixed at 40 by 40. The cast assumes UIObject gives a
        // RectTransform.
        GameObject resourceObject = UIObject(Prefabs, "Resource");
        ((RectTransform)resourceObject.transform).sizeDelta = new Vector2(40f, 40f);
        UIResourceCount resource = resourceObject.AddComponent<UIResourceCount>();
        resource.m_Image = resourceObject.AddComponent<Image>();
        // The counter label sits under its own "Count" object, inside the icon.
        resource.m_Counter = Label(UIObject(resourceObject.transform, "Count").transform, "Counter", "");

        GameObject cardObject = UIObject(Prefabs, "Recipe");
        // The card carries an EventTrigger beside its Button.
        cardObject.AddComponent<EventTrigger>();
        UIRecipe card = cardObject.AddComponent<UIRecipe>();
        card.m_Button = cardObject.AddComponent<Button>();
        card.m_Button.image = cardObject.AddComponent<Image>();
        card.m_RecipeName = Label(cardObject.transform, "Name", "");
        card.m_Image = UIObject(cardObject.transform, "Icon").AddComponent<Image>();
        card.m_IconLayoutGroup = (RectTransform)UIObject(cardObject.transform, "Inputs").transform;
        card.m_ResourceBackground = card.m_IconLayoutGroup.gameObject.AddComponent<Image>();
        // Each input of a recipe gets a copy of this icon with its count, laid out under "Inputs".
        card.m_ResourceIconPrefab = resource;
        card.m_UnlockCostText = Label(cardObject.transform, "Cost", "");
        card.m_LockedTextColour = Color.gray;
        // Four state sprites, told apart only by name, since ItemIcon makes blank images.
        card.m_AddToQueue = ItemIcon("Add To Queue");
        card.m_Unlock = ItemIcon("Unlock");
        card.m_CantUnlock = ItemIcon("Cannot Unlock");
        card.m_Hidden = ItemIcon("Hidden");
        return card;
    }

    // A holder whose items float in columns over the block, with a beam to each.
    static ModuleHolding FloatingHolder(TankBlock block, WibbleBeam beam, int maxContents)
    {
        // The block must already carry a ModuleHolding and a ModuleHoldBeam. A null from either
        // lookup throws here.
        ModuleHolding holding = block.GetComponent<ModuleHolding>();
        holding.m_MaxContents = maxContents;
        ModuleHoldBeam holdBeam = block.GetComponent<ModuleHoldBeam>();
        holdBeam.m_BeamEffectPrefab = beam;
        // No fixed stack points are given.
        holdBeam.m_StackPoints = new Vector3[0];
        return holding;
    }

    // An older holder beam of three items floating in a column above the attractor point.
    static void HoldingBeam(TankBlock block, WibbleBeam beam, Vector3 attractor)
    {
        // The attractor is a new child of the block, so copies of the block keep their own.
        ModuleHoldingBeam holding = block.GetComponent<ModuleHoldingBeam>();
        holding.attractorPoint = new GameObject("Attractor").transform;
        holding.attractorPoint.SetParent(block.transform, false);
        holding.attractorPoint.localPosition = attractor;
        holding.beamEffectPrefab = beam;
        // Three items, one unit of height each, so the column rises three units above the
        // attractor.
        holding.maxContents = 3;
        ModuleHoldingBeam.FloatParams floating = holding.flotationParameters;
        floating.heightPerItem = 1f;
        holding.flotationParameters = floating;
        holding.spinTorqueRatio = new ModuleHoldingBeam.ScaleRatio { maxOutput = 5f, maxInput = 1f };
    }

    // The holder's item animations, in AnimType order: consume, pop in, launch, pre-launch.
    static void HolderAnims(TankBlock block)
    {
        // The curves use Keys pairs. Consume shrinks the item from scale 1 to 0 while sinking half
        // a unit. Pop in grows it from 0 to 1 while lifting it one unit.
        block.GetComponent<ModuleHoldAnim>().animations = new[]
        {
            new ModuleHoldAnim.Animation { duration = 1f, scalingCurve = Keys(0f, 1f, 1f, 0f), scaleMax = 1f, movementCurveY = Keys(0f, 0f, 1f, 1f), movementMax = -0.5f },
            new ModuleHoldAnim.Animation { duration = 0.5f, scalingCurve = Keys(0f, 0f, 1f, 1f), scaleMax = 1f, movementCurveY = Keys(0f, 0f, 1f, 1f), movementMax = 1f },
            new ModuleHoldAnim.Animation { duration = 0.5f, movementCurveY = Keys(0f, 0f, 1f, 1f), movementMax = 10f, lerpMovement = false },
            new ModuleHoldAnim.Animation { duration = 0.5f, movementCurveY = Keys(0f, 0f, 1f, 1f), movementMax = 1f }
        };
    }

    // The scene's prefab of the chunk, made here unless another part of the scene has one; it can
    // be picked up as a resource.
    static Visible CraftingChunk(ChunkTypes type)
    {
        // Matches any prefab in the list with the same item type, whoever made it, and otherwise
        // makes a new chunk prefab.
        Visible prefab = ItemPrefabs.FirstOrDefault(v => v.m_ItemType == ItemOf(type)) ?? ChunkPrefab(type);
        // The guard keeps a reused prefab from getting a second ResourcePickup.
        if (!prefab.GetComponent<ResourcePickup>())
        {
            prefab.gameObject.AddComponent<ResourcePickup>();
        }
        return prefab;
    }

    /// <summary>
    /// Chunk and block overloads keep enum values from being paired with the wrong object type.
    /// </summary>
    static ItemTypeInfo ItemOf(ChunkTypes type)
    {
        return new ItemTypeInfo(ObjectTypes.Chunk, (int)type);
    }

    static ItemTypeInfo ItemOf(BlockTypes type)
    {
        return new ItemTypeInfo(ObjectTypes.Block, (int)type);
    }

    static RecipeTable.RecipeList MakeRecipeList(string name, params RecipeTable.Recipe[] recipes)
    {
        // The params array becomes the list the recipe table keeps.
        return new RecipeTable.RecipeList { m_Name = name, m_Recipes = recipes.ToList() };
    }

    static RecipeTable.Recipe MakeRecipe(ItemTypeInfo output, int cost, params RecipeTable.Recipe.InputItem[] inputs)
    {
        // m_Cost is the first number in each recipe above, such as 20 for the wheel.
        return new RecipeTable.Recipe { m_Output = output, m_Cost = cost, m_InputItems = inputs };
    }

    static RecipeTable.Recipe.InputItem RecipeInput(ChunkTypes type, int quantity)
    {
        return new RecipeTable.Recipe.InputItem { m_Item = ItemOf(type), m_Quantity = quantity };
    }

    static ResourceTable.Definition ResourceDef(ChunkTypes type, int saleValue)
    {
        // The enum name serves as the definition name.
        return new ResourceTable.Definition { name = type.ToString(), m_ChunkType = type, saleValue = saleValue };
    }

    // A blank icon known by its name.
    static Sprite ItemIcon(string name)
    {
        // Each call makes a new 1×1 texture and sprite. Two calls with the same name, as for
        // "Empty", give two separate sprites.
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    // A curve through the (time, value) pairs.
    static AnimationCurve Keys(params float[] pairs)
    {
        // An odd count drops the last value. For example, Keys(0, 2, 1, 1, 2, 0) gives three keys:
        // (0,2), (1,1) and (2,0).
        var keys = new Keyframe[pairs.Length / 2];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = new Keyframe(pairs[2 * i], pairs[2 * i + 1]);
        }
        return new AnimationCurve(keys);
    }
}
