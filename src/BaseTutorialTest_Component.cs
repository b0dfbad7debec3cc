/*
 * Owns one BaseTutorialTest graph and forwards Unity's lifecycle calls and the graph's settings to
 * it. Awake gives the graph this GameObject as its parent before Unity calls Start, which the
 * graph needs in order to fill its owner connections.
 */
using UnityEngine;
[AddComponentMenu("uScript/Graphs/BaseTutorialTest")]
public class BaseTutorialTest_Component : uScriptCode
{
   /// <summary>
   /// The graph instance. Each property below reads and writes the same-named public field on it
   /// directly, so property and field always hold the same value, including the same array objects.
   /// </summary>
   public BaseTutorialTest ExposedVariables = new BaseTutorialTest();
   public TankPreset Harvest_Prefab
   {
      get
      {
         return ExposedVariables.Harvest_Prefab;
      }
      set
      {
         ExposedVariables.Harvest_Prefab = value;
      }
   }
   
   public PlacementTransform Harvest_Placement
   {
      get
      {
         return ExposedVariables.Harvest_Placement;
      }
      set
      {
         ExposedVariables.Harvest_Placement = value;
      }
   }
   
   public TankPreset Guard_Prefab
   {
      get
      {
         return ExposedVariables.Guard_Prefab;
      }
      set
      {
         ExposedVariables.Guard_Prefab = value;
      }
   }
   
   public PlacementTransform Guard_Placement
   {
      get
      {
         return ExposedVariables.Guard_Placement;
      }
      set
      {
         ExposedVariables.Guard_Placement = value;
      }
   }
   
   public TankPreset Base_Prefab
   {
      get
      {
         return ExposedVariables.Base_Prefab;
      }
      set
      {
         ExposedVariables.Base_Prefab = value;
      }
   }
   
   public PlacementTransform Base_Placement
   {
      get
      {
         return ExposedVariables.Base_Placement;
      }
      set
      {
         ExposedVariables.Base_Placement = value;
      }
   }
   
   public float MessagesDuration
   {
      get
      {
         return ExposedVariables.MessagesDuration;
      }
      set
      {
         ExposedVariables.MessagesDuration = value;
      }
   }
   
   public LocalisationEnums.FTUEMessages[] MessagesToShow
   {
      get
      {
         return ExposedVariables.MessagesToShow;
      }
      set
      {
         ExposedVariables.MessagesToShow = value;
      }
   }
   
   public BlockTypes[] Show_Info_on_Blocks
   {
      get
      {
         return ExposedVariables.Show_Info_on_Blocks;
      }
      set
      {
         ExposedVariables.Show_Info_on_Blocks = value;
      }
   }
   
   public bool Harvest_AI_SetFindAny
   {
      get
      {
         return ExposedVariables.Harvest_AI_SetFindAny;
      }
      set
      {
         ExposedVariables.Harvest_AI_SetFindAny = value;
      }
   }
   
   public ItemTypeInfo Harvest_AI_FindType
   {
      get
      {
         return ExposedVariables.Harvest_AI_FindType;
      }
      set
      {
         ExposedVariables.Harvest_AI_FindType = value;
      }
   }
   
   /// <summary>
   /// SetParent runs before the version check, so the graph already holds gameObject even when the
   /// version differs. On a mismatch, the error is logged, the graph reference is set to null and
   /// Debug.Break pauses the editor.
   /// </summary>
   private void Awake()
   {
      useGUILayout = false;
      ExposedVariables.Awake();
      ExposedVariables.SetParent(gameObject);
      if ("1.CMR" != uScript_MasterComponent.Version)
      {
         uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime " + uScript_MasterComponent.Version, uScriptDebug.Type.Error);
         ExposedVariables = null;
         Debug.Break();
      }
   }
   /// <summary>
   /// Forwarded in Unity's call order, so the graph sees OnEnable before Start, as its registration
   /// flag expects.
   /// </summary>
   void Start()
   { 
      ExposedVariables.Start();
   }
   
   void OnEnable()
   {
      ExposedVariables.OnEnable();
   }   
   
   /// <summary>
   /// The graph detaches its update handlers here; the next OnEnable attaches them again.
   /// </summary>
   void OnDisable()
   {   
      ExposedVariables.OnDisable();
   }
   void Update()
   {   
      ExposedVariables.Update();
   }
   void OnDestroy()
   { 
      ExposedVariables.OnDestroy();
   } 
}
