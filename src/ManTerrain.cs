/*
 * Builds and runs a procedurally generated world as a grid of terrain tiles. Tiles are keyed by
 * integer coordinate and taken from a pool. PopulateTile builds each tile over several frames, in
 * this order: biome blend map, heightmap, neighbour stitching, textures, finalise, scenery map.
 * After each stage it raises populateTerrainEvent. PopulateSceneryPatches then spawns the scenery
 * patch by patch, nearest to the camera first, under a per-frame time budget, and queues each
 * completed tile for batching. UpdateTileCache files Visibles into per-tile dictionaries, which
 * RecycleTiles and SaveCurrentTiles hand to save data. Each frame, UpdateEnvironment blends sky,
 * ambient, fog, light colours and skybox textures from the biome weights found at a point ahead of
 * the camera.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ionic.Zlib;

public partial class ManTerrain : Singleton.Manager<ManTerrain> {
    // terrain
    public float cellScale = 6f;
    /// <summary>
    /// Must be a power of two; InitTilePool asserts this and then rewrites it as
    /// NextPowerOfTwo(value - 2), which leaves a power of two such as 64 unchanged
    /// (NextPowerOfTwo(62) = 64). A tile spans cellsPerTileEdge * cellScale world units, e.g. 64 *
    /// 6 = 384.
    /// </summary>
    public int cellsPerTileEdge = 64;
    /// <summary>
    /// Passed to GenerateHeightMap, and half of it is used as the Y of the centre subtracted when
    /// PopulateTile positions a terrain.
    /// </summary>
    public float heightRange = 100f;
    public Material m_SkyboxMaterial;
    // scenery
    public int sceneryPatchSize = 8;
    /// <summary>
    /// Divisor for the squared camera distance in SceneryPatch's sort key, so patches whose
    /// distances differ by less than one step sort as equal.
    /// </summary>
    public int sceneryPatchSortingGranularity = 1500;
    /// <summary>
    /// When set, SpawnScenery offsets and rotates each item by hashes of its cell indices.
    /// </summary>
    public bool sceneryPlacementJitter = true;
    public bool useStaticBatching = false;
    // improve performance
    public bool minimiseStaticBatchingFrames = false;
    /// <summary>
    /// Seconds of real time per PopulateSceneryPatches call, e.g. 0.005 = 5 ms. The budget is
    /// checked only before starting a patch, so a single patch can run past it.
    /// </summary>
    public float maxSceneryGenTimePerFrame = 0.005f;
    public int initialTileSceneryArraySize = 2000;
    /// <summary>
    /// Initial capacity of each per-type Visible dictionary created by the Tile constructor.
    /// </summary>
    public int initialTileObjectArraySize = 100;
    /// <summary>
    /// Together with the next field, Start turns this into m_TileRefUpdateFrequencyTable: the
    /// distance a Visible moving at this speed covers in n fixed steps, paired with n.
    /// </summary>
    public float m_TileCacheMaxSpeed = 100f;
    public int[] m_TileCacheUpdateIntervalThresholds = new int[] {5, 25};
    // tiles
    public float tileCreateDistance = 0.6f; // how far to extend surrounding ground, in tiles
    public float tileRecycleDistance = 1f; // tiles outside this radius will be recycled, can be used to conceal loading
    public float biomeBlendLookAheadDistance = 10f;
    public float biomeBlendSpeed = 0.5f;
    public int initTilePoolSize = 10;
    public string seedString;
    public bool regenerateAll = false;
    /// <summary>
    /// Set when new patches are queued; the next PopulateSceneryPatches call then only sorts and
    /// does no spawning.
    /// </summary>
    private bool needSortSceneryPatches = false;
    /// <summary>
    /// UpdateEnvironment compares this with biome.regenFrame to decide whether to look light
    /// references up again by name or to reuse the cached ones.
    /// </summary>
    private int lastRegenerationFrame;
    /// <summary>
    /// Union of the scenery and terrain layer masks, set in Start and used by TryProjectToGround's
    /// downward raycast.
    /// </summary>
    private int k_GroundProjectSceneryMask;
    // debug
    ProfileTimer workProfiler = new ProfileTimer();
    public int dbgRO_TilePoolCount = 0;
    public int dbgRO_TileCount = 0;
    public List<string> dbgRO_ProfileDump = new List<string>();
    // internal
    Dictionary<IntVector2, Tile> tiles = new Dictionary<IntVector2, Tile>();
    Stack<Tile> tilePool = new Stack<Tile>();
    /// <summary>
    /// Kept sorted by descending camera distance, so the nearest patch is at the end and can be
    /// taken and removed cheaply.
    /// </summary>
    List<SceneryPatch> sceneryPatchesToGenerate = new List<SceneryPatch>();
    List<Tile> tilesToBatch = new List<Tile>();
    List<Tile> tilesToRecycle = new List<Tile>();
    /// <summary>
    /// Non-null only while PopulateSceneryPatches spawns one patch's scenery; UpdateTileCache uses
    /// it to file new scenery under that patch's tile.
    /// </summary>
    static SceneryPatch s_PopulatingPatch;
    /// <summary>
    /// Each entry pairs a distance-from-tile-edge threshold (x) with an update interval in fixed
    /// frames (y), in ascending order; built in Start.
    /// </summary>
    IntVector2[] m_TileRefUpdateFrequencyTable;
    List<Transform> m_StaticChildrenToRecycle = new List<Transform>();
    /// <summary>
    /// Shader property names indexed [blend slot][face], four slots of six faces each, filled by
    /// InitSkybox.
    /// </summary>
    string[][] m_SkyboxTextureNames;
    //
    public bool Generating { get; private set; }
    /// <summary>
    /// Raised once per generation stage with the tile coordinate, its terrain (null at the BlendMap
    /// stage) and its biome map data.
    /// </summary>
    public Event<IntVector2, Terrain, BiomeMap.MapData, TerrainPopulationStage> populateTerrainEvent;
    public BiomeMap CurrentBiomeMap { get; private set; }
    public int WorldIndex { get; set; }
    public bool ReinitialiseExistingTiles { get; set; }
    public CachedBiomeBlendWeights CurrentBiomeWeights { get; private set; }
    Transform terrainTemplate { get; set; }
    /// <summary>
    /// Captured once in Start; UpdateEnvironment matches biome light colours against these lights
    /// by name.
    /// </summary>
    Light[] allLightsInScene;

    /// <summary>
    /// Coroutine that yields after each stage, so a tile's generation is spread over several
    /// frames. The order matters: the blend map feeds the heightmap, texture and scenery stages,
    /// and stitching needs the heightmap. Example with 64 cells of 6 units: tile (1,0) has origin
    /// (384,0), size 384 and tileMin (192,-192).
    /// </summary>
    IEnumerator PopulateTile(Tile tile, int seedValue) {
        MapFuncVoronoi._legacy = false;

        Vector2 origin = tile.coord * cellsPerTileEdge * cellScale;
        Vector2 tileSize = Vector2.one * cellsPerTileEdge * cellScale;
        Vector2 tileMin = origin - tileSize / 2f;

        d.CLog(string.Format("-- initializing biome map ({0}x{0}) --", cellsPerTileEdge + 1), Time.frameCount);
        workProfiler.Start("GenerateBiomeBlendMap");
        // A seed of 0 leaves Unity's random state as it already is.
        if (seedValue != 0) {
            UnityEngine.Random.seed = seedValue;
        }
        CurrentBiomeMap.GenerateBiomeBlendMap(tile.biomeMapData, tileMin, tileSize, cellScale);
        populateTerrainEvent.Send(tile.coord, null, tile.biomeMapData, TerrainPopulationStage.BlendMap);
        workProfiler.Stop();
        yield return null;

        d.CLog("Terrain", string.Format("-- initializing heightmap ({0}x{0}) --", cellsPerTileEdge + 1), Time.frameCount);
        workProfiler.Start("GenerateHeightMap");
        // Spawned from the pool that InitTemplates creates from the template.
        Terrain terrain = terrainTemplate.Spawn().GetComponent<Terrain>();
        terrain.name = "terrain tile " + tile.coord;

        // need to disable terrain while generating (else OnEnable will upset editor)
        terrain.enabled = false;
        CurrentBiomeMap.GenerateHeightMap(tile.biomeMapData, tileMin, tileSize, cellsPerTileEdge, seedValue, heightRange, terrain);

        // this is necessary so heights are correct after stitching?!
        terrain.GetComponent<TerrainCollider>().terrainData = terrain.terrainData;
        // The new position is the tile origin minus the collider bounds centre, with that centre's
        // Y forced to heightRange/2. For a terrain spawned at the world origin, this centres it on
        // the tile horizontally and lowers it by half the height range.
        Vector3 centre = terrain.collider.bounds.center.SetY(heightRange / 2f);
        terrain.transform.position = new Vector3(origin.x, 0f, origin.y) - centre;
        terrain.transform.parent = Singleton.terrainContainer.transform;
        terrain.gameObject.layer = (int)(Globals.inst.layerTerrain);

        tile.terrain = terrain;
        // Child 0 is the "static parent" object that InitTemplates attaches to the template;
        // scenery and statics are parented under it.
        tile.staticParent = terrain.transform.GetChild(0);
        // NB : this implies ordering in the template prefab!
        d.Assert(tile.staticParent.name == "static parent");

        populateTerrainEvent.Send(tile.coord, terrain, tile.biomeMapData, TerrainPopulationStage.HeightMap);
        terrain.Flush();
        workProfiler.Stop();
        yield return null;

        // Runs once the heightmap exists. With recurse set, each existing neighbour also relinks,
        // so it picks up this new tile on its facing edge.
        ConnectNeighbouringTiles(tile, true);

        d.CLog("Terrain", "-- texturing --", Time.frameCount);
        workProfiler.Start("GenerateTextureBlendMap");
        CurrentBiomeMap.GenerateTextureBlendMap(tile.biomeMapData, tileMin, tileSize, cellsPerTileEdge, seedValue, tile.terrain.terrainData);
        populateTerrainEvent.Send(tile.coord, tile.terrain, tile.biomeMapData, TerrainPopulationStage.TextureMap);
        workProfiler.Stop();
        yield return null;

        d.CLog("Terrain", "-- finalising --", Time.frameCount);
        workProfiler.Start("FinaliseTerrain");
        CurrentBiomeMap.FinaliseTerrain(tile.biomeMapData, tile.terrain.terrainData);
        // Re-enabled only after finalising, which pairs with the disable before GenerateHeightMap.
        terrain.enabled = true;
        populateTerrainEvent.Send(tile.coord, tile.terrain, tile.biomeMapData, TerrainPopulationStage.Finalise);
        workProfiler.Stop();
        yield return null;

        d.CLog("Terrain", "-- initializing detail layers --", Time.frameCount);
        workProfiler.Start("GenerateSceneryMap");
        CurrentBiomeMap.GenerateSceneryMap(tile.biomeMapData, tileMin, tileSize, cellsPerTileEdge, seedValue);
        populateTerrainEvent.Send(tile.coord, tile.terrain, tile.biomeMapData, TerrainPopulationStage.SceneryMap);
        workProfiler.Stop();
        yield return null;

        d.CLog("Terrain", "-- creating scenery patches --", Time.frameCount);
        workProfiler.Start("create patches, restore save data");
        // Example: 64 cells with 8-cell patches gives 8 * 6 = 48-unit patches with a 24-unit half
        // extent, and 8 x 8 = 64 patches per tile. The Min clamps below cut a final partial patch
        // short when the edge is not a multiple of the patch size.
        float patchEdgeLength = (cellsPerTileEdge / sceneryPatchSize) * cellScale;
        var patchExtent = new Vector3(patchEdgeLength, 0f, patchEdgeLength) / 2f;
        tile.patchesToPopulate = 0;
        for (int i = 0; i < cellsPerTileEdge; i += sceneryPatchSize) {
            for (int j = 0; j < cellsPerTileEdge; j += sceneryPatchSize) {
                Vector3 worldCentre = terrain.transform.position + new Vector3(i * cellScale, 0f, j * cellScale) + patchExtent;
                int iMax = Mathf.Min(i + sceneryPatchSize, cellsPerTileEdge);
                int jMax = Mathf.Min(j + sceneryPatchSize, cellsPerTileEdge);
                // Each patch covers cells [i, iMax) by [j, jMax), and its centre is used only to
                // sort it by camera distance.
                var patch = new SceneryPatch(tile, i, iMax, j, jMax, worldCentre, sceneryPatchSortingGranularity);
                sceneryPatchesToGenerate.Add(patch);
                tile.patchesToPopulate++;
            }
        }
        needSortSceneryPatches = true;

        d.CLog("Terrain", "-- restoring saved state --", Time.frameCount);
        // Restores the tile's stored state after its patches are queued; the patches themselves
        // are spawned later by PopulateSceneryPatches.
        tile.saveData.Restore();
        workProfiler.Stop();
    }

    /// <summary>
    /// Links a built terrain to the terrains of its four edge neighbours. A neighbour that is
    /// missing or not yet built is passed as null. When recurse is true, each found neighbour is
    /// relinked once with recurse false, so the recursion stops after one level. Tiles without
    /// terrain are skipped, including tiles recycled in the meantime.
    /// </summary>
    void ConnectNeighbouringTiles(Tile tile, bool recurse) {
        if (!tile.terrain) {
            return;
        }
        Tile left, forward, right, backward;
        tiles.TryGetValue(tile.coord + new IntVector2(-1, 0), out left);
        tiles.TryGetValue(tile.coord + new IntVector2(0, 1), out forward);
        tiles.TryGetValue(tile.coord + new IntVector2(1, 0), out right);
        tiles.TryGetValue(tile.coord + new IntVector2(0, -1), out backward);
        tile.terrain.SetNeighbors(left != null ? left.terrain : null,
            forward != null ? forward.terrain : null,
            right != null ? right.terrain : null,
            backward != null ? backward.terrain : null);
        tile.terrain.Flush();
        if (recurse) {
            if (left != null) ConnectNeighbouringTiles(left, false);
            if (forward != null) ConnectNeighbouringTiles(forward, false);
            if (right != null) ConnectNeighbouringTiles(right, false);
            if (backward != null) ConnectNeighbouringTiles(backward, false);
        }
    }

    /// <summary>
    /// Each call either sorts the queue or spawns patches, never both. Patches are taken from the
    /// end of the list, nearest first, until the list is empty or the time budget is spent.
    /// </summary>
    void PopulateSceneryPatches () {
        if (needSortSceneryPatches) {
            SceneryPatch.cameraPosition = Singleton.cameraTrans.position;
            sceneryPatchesToGenerate.Sort(SceneryPatch.CompareDist);
            needSortSceneryPatches = false;
            return;
        }

        workProfiler.Start("populate patches");

        // funky structure to avoid starving when patch generation times out;
        // see how we do a descending sort then grab from the end of the list?
        // this means the closest sceneries get generated first...
        // this can be quite expensive so we spread the workload over multiple frames
        float t0 = Time.realtimeSinceStartup;
        while (sceneryPatchesToGenerate.Count != 0 && Time.realtimeSinceStartup - t0 < maxSceneryGenTimePerFrame) {
            var patch = sceneryPatchesToGenerate.Last();
            // RecycleTiles sets terrain to null, which is how patches of recycled tiles are
            // detected and dropped here.
            if (patch.tile.terrain == null) {
                // the tile must have been recycled while we were generating its patches
                // move on
                sceneryPatchesToGenerate.RemoveAt(sceneryPatchesToGenerate.Count - 1);
                continue;
            }
            Vector3 origin = patch.tile.terrain.transform.position;
            d.CLog("Terrain", "-- generating scenery patch:", patch.xMin, patch.xMax, "/", patch.zMin, patch.zMax, "--");
            // While this is set, UpdateTileCache files any scenery Visible it sees under this
            // patch's tile instead of searching for the containing tile.
            s_PopulatingPatch = patch;
            for (int j = patch.zMin; j < patch.zMax; ++j) {
                for (int i = patch.xMin; i < patch.xMax; ++i) {
                    // sceneryPlacement is indexed [z, x], i.e. [j, i], so the outer loop runs over
                    // z.
                    foreach (var prefab in patch.tile.biomeMapData.sceneryPlacement[j, i].EnumeratePrefabs()) {
                        Transform scenery = SpawnScenery(patch.tile.terrain, prefab, i, j, origin, patch.tile.biomeMapData.sceneryPlacement[j, i].alignNormal);
                        ResourceDispenser resDisp = scenery ? scenery.GetComponent<ResourceDispenser>() : null;
                        if (resDisp) {
                            // Restores health and regrow timeout from the tile's saved scenery at
                            // this cell, or initialises a fresh dispenser.
                            patch.tile.ReInitResourceDispenser(resDisp);
                        }
                        if (scenery) {
                            scenery.parent = patch.tile.staticParent;
                        }
                    }
                }
            }
            s_PopulatingPatch = null;
        
            // When a tile's last patch is done, the tile joins tilesToBatch; RecycleTiles removes
            // it from there again if it is recycled first.
            patch.tile.patchesToPopulate--;
            if (patch.tile.patchesToPopulate == 0) {
                // queueing tile to be processed for batching
                tilesToBatch.Add(patch.tile);
            }
            sceneryPatchesToGenerate.RemoveAt(sceneryPatchesToGenerate.Count - 1);
        }
        workProfiler.Stop();
    }

    /// <summary>
    /// Returns null for a missing prefab. Base position example: cell (3,5) with cellScale 6 gives
    /// (18,0,30) + origin. The terrain's sampled height is then added to Y.
    /// </summary>
    Transform SpawnScenery(Terrain terrain, Transform prefab, int i, int j, Vector3 origin, bool alignWithTerrainNormal) {
        if (!prefab) {
            return null;
        }
        Vector3 pos = new Vector3(i, 0f, j) * cellScale + origin;
        if (sceneryPlacementJitter) {
            // The jitter is hashed from the cell indices, so the same cell always gets the same
            // offset and rotation when it is regenerated. The offset stays within ±0.25 of a cell
            // around the cell's corner, so scenery of an edge cell can stand just over the tile's
            // edge; it stays filed under the tile that spawned it (see UpdateTileCache).
            var jitter = Maths.HashToVec2_01((i << 10) + j);
            pos += new Vector3(cellScale * (jitter.x * 0.5f - 0.25f), 0.0f, cellScale * (jitter.y * 0.5f - 0.25f));
        }
        pos.y += terrain.SampleHeight(pos);
        var rot = Quaternion.identity;
        if (alignWithTerrainNormal) {
            // The normal is sampled at the cell index divided by the heightmap resolution, i.e.
            // before jitter is applied.
            float x = (float)i / terrain.terrainData.heightmapWidth;
            float z = (float)j / terrain.terrainData.heightmapHeight;
            rot = Quaternion.FromToRotation(Vector3.up, terrain.terrainData.GetInterpolatedNormal(x, z));
        }
        if (sceneryPlacementJitter) {
            // The shift is swapped relative to the position hash, (j << 10) + i, so rotation and
            // offset come from different hash inputs.
            float jitterAngleDegres = Maths.HashToFloat01((j << 10) + i) * 360f;
            rot *= Quaternion.AngleAxis(jitterAngleDegres, Vector3.up);
        }
        var tScenery = prefab.Spawn(pos, rot);
        var resDisp = tScenery.GetComponent<ResourceDispenser>();
        if (resDisp) {
            // This cell coordinate is the key that Tile.ReInitResourceDispenser uses to look up
            // saved scenery state.
            resDisp.cellCoord = new IntVector2(i, j);
        }
        return tScenery;
    }

    /// <summary>
    /// The material is copied so that per-frame texture and blend changes go to an instance rather
    /// than the skybox asset. Property names have the form face name plus slot, e.g. "_FrontTex0"
    /// to "_DownTex3", and UpdateSkybox writes to them.
    /// </summary>
    void InitSkybox () {
        var mat = UnityEngine.Object.Instantiate(m_SkyboxMaterial) as Material;
        Singleton.Manager<CameraManager>.inst.Sky.material = mat;
        m_SkyboxTextureNames = new string[4][];
        for (int n = 0; n < 4; n++)
        {
            m_SkyboxTextureNames[n] = new string[6];
            m_SkyboxTextureNames[n][0] = "_FrontTex" + n;
            m_SkyboxTextureNames[n][1] = "_BackTex" + n;
            m_SkyboxTextureNames[n][2] = "_LeftTex" + n;
            m_SkyboxTextureNames[n][3] = "_RightTex" + n;
            m_SkyboxTextureNames[n][4] = "_UpTex" + n;
            m_SkyboxTextureNames[n][5] = "_DownTex" + n;
        }
    }

    /// <summary>
    /// Creates the pooled terrain prefab: a static object with Terrain and TerrainCollider, plus a
    /// single child "static parent" at index 0, which PopulateTile relies on. It pre-creates 15
    /// instances and then deactivates the template.
    /// </summary>
    void InitTemplates () {
        terrainTemplate = new GameObject("terrain pool template", typeof(Terrain), typeof(TerrainCollider)).transform;
        terrainTemplate.gameObject.isStatic = true;

        var t = new GameObject("static parent").transform;
        t.parent = terrainTemplate;
        t.localPosition = Vector3.zero;
        t.gameObject.layer = (int)Globals.inst.layerContainer;

        terrainTemplate.CreatePool(15);
        terrainTemplate.parent = Singleton.Manager<ComponentPool>.inst.transform;
        terrainTemplate.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Must run before any tile is created, because it may rewrite cellsPerTileEdge, which sizes
    /// each tile's biome map. Pooled tiles get the invalid coordinate and therefore no save data
    /// until Reset.
    /// </summary>
    void InitTilePool() {
        d.Assert(Mathf.IsPowerOfTwo(cellsPerTileEdge), "cells per tile must be power 2");
        cellsPerTileEdge = Mathf.NextPowerOfTwo(cellsPerTileEdge - 2);
        for (int i = 0; i < initTilePoolSize; i++) {
            tilePool.Push(new Tile(IntVector2.invalid, cellsPerTileEdge));
		}
        dbgRO_TilePoolCount = initTilePoolSize;
    }
    
    /// <summary>
    /// Pops a pooled tile and resets it to the given coordinate. When the pool is empty it builds a
    /// new Tile, which later joins the pool on recycling, and counts it in the debug total.
    /// </summary>
    Tile GetNewTile(IntVector2 coord, int dimension){
		if (tilePool.Count == 0) {
            // grow
            dbgRO_TilePoolCount++;
            return new Tile(coord, dimension);
		} else {
			// Return a disabled instance
			var tile = tilePool.Pop();
            tile.Reset(coord, dimension);
			return tile;
		}
	}

    /// <summary>
    /// With clear set, the colour is zeroed before this weight is added, so a weighted sum can
    /// start fresh. Example: weight 0.7 of red, then 0.3 of blue without clearing, gives (0.7, 0,
    /// 0.3).
    /// </summary>
    void ApplyLightColour(Light light, Color color, float weight, bool clear) {
        if (!light) {
            return;
        }
        if (clear) {
            light.color = Color.black;
        }
        light.color += color.ScaleRGB(weight);
    }

    /// <summary>
    /// A negative index, or no biome map, gives null, which callers treat as an empty blend slot.
    /// </summary>
    Biome GetBiomeByIndex(int index) {
        return CurrentBiomeMap != null && index >= 0 ? CurrentBiomeMap.biomes[index] : null;
    }

    /// <summary>
    /// Finds the cell under worldPos within the containing tile. Example: tile (0,0) with 64 cells
    /// of 6 units has tileMin (-192,-192), so x = -180 gives cell (-180 + 192) / 6 = 2. Returns an
    /// invalid set when no built tile contains the point.
    /// </summary>
    public CachedBiomeBlendWeights GetBiomeWeightsAtPosition(Vector3 worldPos) {
        var tile = GetContainingTile(worldPos);
        if (tile == null) {
            return CachedBiomeBlendWeights.CreateInvalid();
        }
        Vector2 origin = tile.coord * cellsPerTileEdge * cellScale;
        Vector2 tileSize = Vector2.one * cellsPerTileEdge * cellScale;
        Vector2 tileMin = origin - tileSize / 2f;
        int x = (int)((worldPos.x - tileMin.x) / cellScale);
        int z = (int)((worldPos.z - tileMin.y) / cellScale);
        return new CachedBiomeBlendWeights(tile.biomeMapData.cells[x, z]);
    }
    
    /// <summary>
    /// Samples the biome weights biomeBlendLookAheadDistance ahead of the camera. The weights are
    /// walked from last to first; the first non-zero weight clears the light colours and the rest
    /// add onto them. Light references are matched by name, ignoring case, once per regeneration
    /// frame and reused after that.
    /// </summary>
    void UpdateEnvironment () {
        if (!CurrentBiomeMap || !Singleton.camera) {
            return;
        }

        CurrentBiomeWeights = GetBiomeWeightsAtPosition(Singleton.cameraTrans.position + Singleton.cameraTrans.forward * biomeBlendLookAheadDistance);
        Color sky = Color.black, ambient = Color.black;
        bool initialiseWeights = true;
        for (int i = CurrentBiomeWeights.NumWeights - 1; i >= 0; i--)
        {
            float w = CurrentBiomeWeights.Weight(i);
            if (w == 0f) {
                continue;
            }
            var biome = CurrentBiomeWeights.Biome(i);
            sky = sky.Add(biome.skyColor.ScaleRGB(w));
            ambient = ambient.Add(biome.ambientColor.ScaleRGB(w));
            if (biome.regenFrame != lastRegenerationFrame) {
                foreach (var lightColour in biome.lightColours) {
                    foreach (var l in allLightsInScene) {
                        if (lightColour.lightName.EqualsNoCase(l.name)) {
                            lightColour.light = l;
                            ApplyLightColour(lightColour.light, lightColour.colour, w, initialiseWeights);
                        }
                    }
                }
                biome.regenFrame = lastRegenerationFrame;
            } else {
                foreach (var lightColour in biome.lightColours) {
                    ApplyLightColour(lightColour.light, lightColour.colour, w, initialiseWeights);
                }
            }
            initialiseWeights = false;
        }

        // Each frame the colours move biomeBlendSpeed of the way toward the target; at 0.5 the gap
        // halves per frame.
        Singleton.camera.backgroundColor = Color.Lerp(Singleton.camera.backgroundColor, sky, biomeBlendSpeed);
        if (Singleton.Manager<CameraManager>.inst.Fog && Singleton.Manager<CameraManager>.inst.Fog.gameObject.activeInHierarchy) {
            Singleton.Manager<CameraManager>.inst.Fog.globalFogColor = Color.Lerp(Singleton.Manager<CameraManager>.inst.Fog.globalFogColor, sky, biomeBlendSpeed);
        }
        RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, sky, biomeBlendSpeed);
        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, ambient, biomeBlendSpeed);
        d.Assert(Singleton.Manager<CameraManager>.inst.Sky);
        if (Singleton.Manager<CameraManager>.inst.Sky.material) {
            UpdateSkybox(Singleton.Manager<CameraManager>.inst.Sky.material);
        }
    }

    /// <summary>
    /// Fills skybox slots with the textures of the non-null biomes in order, packing them into
    /// slots 0 to numWeights-1, then converts their weights into chained blend factors.
    /// </summary>
    void UpdateSkybox(Material skyboxMat) {
        var weights = new float[4];
        int numWeights = 0;

        // Combine biomes
        for (int i = 0; i < 4; ++i)
        {
            Biome biome = null;
            if (Singleton.Manager<ManTerrain>.inst.CurrentBiomeWeights.Valid) {
                biome = Singleton.Manager<ManTerrain>.inst.CurrentBiomeWeights.Biome(i);
            }
            if (biome != null) {
                for (int j = 0; j < 6; ++j) {
                    skyboxMat.SetTexture(m_SkyboxTextureNames[numWeights][j], biome.m_Textures[j]);
                }
                weights[numWeights] = Singleton.Manager<ManTerrain>.inst.CurrentBiomeWeights.Weight(i);
                numWeights++;
            } else {
                for (int j = 0; j < 6; ++j) {
                    skyboxMat.SetTexture(m_SkyboxTextureNames[numWeights][j], null);
                }
                weights[i] = 0f;
            }
        }

        // Modify the weights such that each successive weight is relative to the weight of the weights
        // of the textures with a lower index
        skyboxMat.SetFloat("_Blend0", 0f);
        // _Blend i is the weight of slot i+1 divided by the total of slots 0 to i+1, so blending
        // each slot in turn reproduces the original shares. Example: weights 0.5, 0.3, 0.2 give
        // _Blend0 = 0.3/0.8 = 0.375 and _Blend1 = 0.2/1.0 = 0.2.
        for (int i = 0; i < (numWeights - 1); ++i)
        {
            float newWeight = 0f;
            if (weights[i + 1] != 0f)
            {
                // Get the total weightings where this and all lower weightings are considered
                for (int o = 0; o <= i + 1; o++) {
                    newWeight += weights[o];
                }
                // Make the new blend factor relative to all the lower blend factors
                newWeight = weights[i + 1] / newWeight;
            }
            skyboxMat.SetFloat("_Blend" + i, newWeight);
        }
    }

    /// <summary>
    /// Selected tiles are copied into a list first, because tiles is changed inside the loop. A
    /// built tile stores its Visibles to save data, clears its lists, recycles its static children
    /// and then its terrain. Setting terrain to null is what makes pending scenery patches skip it.
    /// </summary>
    void RecycleTiles(Func<Tile, bool> shouldRecycle) {
        tilesToRecycle.Clear();
        tilesToRecycle.AddRange(tiles.Values.Where(t => shouldRecycle(t)));
        foreach (var tile in tilesToRecycle) {
            if (tile.terrain) {
                tile.saveData.Store(tile.visibles, true, true);
                tile.ClearVisibles();
                m_StaticChildrenToRecycle.Clear();
                m_StaticChildrenToRecycle.AddRange(tile.staticParent.EnumerateChildren());
                foreach (var t in m_StaticChildrenToRecycle) {
                    t.Recycle(true);
                }
                tile.terrain.transform.Recycle(true);
                tile.terrain = null;
            }
            tilesToBatch.Remove(tile);
            tiles.Remove(tile.coord);
            tilePool.Push(tile);
        }
    }

    /// <summary>
    /// Only built tiles are stored. With despawn set, the scenery and static lists are cleared,
    /// while other object types stay filed.
    /// </summary>
    public void SaveCurrentTiles (bool despawn = true) {
        foreach (var tile in tiles.Values.Where(t => t.terrain != null)) {
            tile.saveData.Store(tile.visibles, despawn, false);
            if (despawn) {
                tile.visibles[(int)ObjectTypes.Scenery].Clear();
                tile.visibles[(int)ObjectTypes.StaticObject].Clear();
                tile.visibles[(int)ObjectTypes.ReplacableStatic].Clear();
            }
        }
    }

    /// <summary>
    /// Yields the 3 x 3 block of coordinates around v, including v itself: nine in total.
    /// </summary>
    IEnumerable<IntVector2> GetSurroundingTileCoords (IntVector2 v) {
        for (int i = -1; i <= 1; i++) {
            for (int j = -1; j <= 1; j++) {
                yield return v + new IntVector2(i, j);
            }
        }
    }

    /// <summary>
    /// Tiles are centred on coord * tileSize, so adding 0.5 before the floor rounds to the nearest
    /// centre. Example with tileSize 384: x = 200 gives floor(1.02) = 1, and x = 191 gives
    /// floor(0.997) = 0.
    /// </summary>
    IntVector2 WorldToTileCoord (Vector3 posWorld, float tileSize) {
        return new IntVector2((int)Mathf.Floor(posWorld.x / tileSize + 0.5f),
                              (int)Mathf.Floor(posWorld.z / tileSize + 0.5f));
    }

    /// <summary>
    /// Distance from the point to the nearest point of the tile's square. MoveTowards takes up to
    /// half a tile off each axis. Example with tile (0,0) and size 384: point (300,0,0) gives 300 -
    /// 192 = 108; a point inside the tile gives 0.
    /// </summary>
    float TileToWorldPointDistance (IntVector2 tileCoord, Vector3 pointWorld, float tileSize) {
        var delta = new Vector2(pointWorld.x, pointWorld.z) - tileCoord * tileSize;
        delta.x = Mathf.MoveTowards(delta.x, 0f, tileSize / 2f);
        delta.y = Mathf.MoveTowards(delta.y, 0f, tileSize / 2f);
        return delta.magnitude;
    }

    /// <summary>
    /// Linear scan over the built tiles that returns the first whose collider bounds hold the
    /// position; Y is replaced by the bounds centre so height is ignored.
    /// </summary>
    Tile GetContainingTile(Vector3 pos){
        foreach (var tile in tiles) {
            d.Assert(tile.Value != null, "null tile");
            if (!tile.Value.terrain) {
                continue;
            }
            // note : using actual bounds of terrain means surroundings are taken into account
            var bounds = tile.Value.terrain.collider.bounds;
            if (bounds.Contains(pos.SetY(bounds.center.y))) {
                return tile.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null when a built tile already covers the position; otherwise returns the saved tile
    /// for the rounded grid coordinate.
    /// </summary>
    public ManSaveGame.StoredTile? GetStoredTileIfNotSpawned (Vector3 position) {
        var containingTile = GetContainingTile(position);
        if (containingTile != null) {
            return null;
        }
        var coord = WorldToTileCoord(position, cellScale * cellsPerTileEdge);
        return Singleton.Manager<ManSaveGame>.inst.GetStoredTile(coord);
    }

    /// this is used for transforming cell indices to terrain/world coordinates
    public Vector3 GetSceneryCellPosition (int i, int j, Vector3 origin) {
        return new Vector3(i, 0f, j) * cellScale + origin;
    }

    /// just grabs the normal containing tile for a world position and checks if it's the one with the given coords
    public bool PositionMatchesTileCoord (Vector3 worldPos, IntVector2 coord) {
        return WorldToTileCoord(worldPos, cellScale * cellsPerTileEdge) == coord;
    }

    /// <summary>
    /// Per-Visible record of the tile it is filed under and the fixed frame before which
    /// UpdateTileCache does nothing for it.
    /// </summary>
    public struct TileCache {
        public Tile tile;
        public int nextUpdateFrame;

        public void Reset () {
            tile = null;
            nextUpdateFrame = 0;
        }
    }

    /// <summary>
    /// Checks are throttled by distance from the current tile's edge. A Visible outside its tile,
    /// or not filed under any tile, is rechecked at once. On a change it moves between tile
    /// dictionaries; a position that no built tile contains leaves it unfiled and retried next
    /// fixed frame.
    /// </summary>
    public void UpdateTileCache (Visible visible) {
        if (Singleton.instance.FixedFrameCount < visible.tileCache.nextUpdateFrame) {
            return;
        }

        if (visible.type == ObjectTypes.Scenery && s_PopulatingPatch != null) {
            visible.tileCache.tile = s_PopulatingPatch.tile;
            s_PopulatingPatch.tile.AddVisible(visible);
            return;
        }
        // Filed scenery does not move: it stays with the tile that stores and recycles it.
        if (visible.type == ObjectTypes.Scenery && visible.tileCache.tile != null) {
            return;
        }

        // update cache
        int framesUntilNextTileCacheUpdate = 1;
        bool updateNow = false;
        if (visible.tileCache.tile != null) {
            var bounds = visible.tileCache.tile.terrain.collider.bounds;
            var relativePos = visible.trans.position - bounds.center;
            float distFromTileEdge = Mathf.Min(bounds.extents.x - Mathf.Abs(relativePos.x), bounds.extents.z - Mathf.Abs(relativePos.z));
            if (distFromTileEdge < 0f) {
                updateNow = true;
            }
            // Keeps the interval of the last threshold not greater than the distance. Example with
            // table (10,5),(50,25): 30 units inside the edge gives 5 frames, 60 units gives 25,
            // and 4 units gives 1.
            foreach (var pair in m_TileRefUpdateFrequencyTable) {
                if (pair[0] > distFromTileEdge) {
                    break;
                }
                framesUntilNextTileCacheUpdate = pair[1];
            }
        } else {
            updateNow = true;
        }
        visible.tileCache.nextUpdateFrame = Singleton.instance.FixedFrameCount + framesUntilNextTileCacheUpdate;

        if (updateNow) {
            var containingTile = GetContainingTile(visible.trans.position);
            if (containingTile != visible.tileCache.tile) {
                if (visible.tileCache.tile != null) {
                    visible.tileCache.tile.RemoveVisible(visible);
                    visible.tileCache.tile = null;
                }
                if (containingTile != null) {
                    containingTile.AddVisible(visible);
                    visible.tileCache.tile = containingTile;
                }
            }
        }
    }

    /// <summary>
    /// Unfiles the Visible and zeroes its next update frame, so its next UpdateTileCache call runs
    /// in full.
    /// </summary>
    public void RemoveTileCache (Visible visible) {
        if (visible.tileCache.tile != null) {
            visible.tileCache.tile.RemoveVisible(visible);
        }
        visible.tileCache.Reset();
    }

    /// <summary>
    /// A Visible's filed tile is preferred over a position search. A Visible that has no filed tile
    /// therefore takes the error branch without any search.
    /// </summary>
    public void ParentStaticToContainingTile (Transform t) {
        var visible = t.GetComponent<Visible>();
        Tile tile = visible ? visible.tileCache.tile : GetContainingTile(t.position);
        if (tile != null) {
            t.parent = tile.staticParent;
        } else {
            Debug.LogError("failed to find containing tile for " + t);
        }
    }

    /// <summary>
    /// Returns the position unchanged when no built tile contains it.
    /// </summary>
    public Vector3 ProjectToGround (Vector3 posWorld, bool hitStaticGeometry = false) {
        TryProjectToGround(ref posWorld, hitStaticGeometry);
        return posWorld;
    }

    const float k_GroundProjectSceneryFudge = 100f;

    /// <summary>
    /// Sets Y to the terrain surface and returns false when no built tile contains the position.
    /// When asked to, and if the original Y was above ground, it casts down from 100 units above
    /// ground against scenery and terrain. Example: scenery topping out 3 units up gives hit
    /// distance 97, so Y rises by 3.
    /// </summary>
    public bool TryProjectToGround (ref Vector3 posWorld, bool testAgainstScenery = false) {
        var containingTile = GetContainingTile(posWorld);
        if (containingTile == null || !containingTile.terrain) {
            return false;
        }
        var y0 = posWorld.y;
        posWorld.y = containingTile.terrain.transform.position.y + containingTile.terrain.SampleHeight(posWorld);

        if (testAgainstScenery && y0 > posWorld.y) {
            RaycastHit hit;
            if (Physics.Raycast(posWorld.SetY(posWorld.y + k_GroundProjectSceneryFudge), -Vector3.up, out hit, k_GroundProjectSceneryFudge, k_GroundProjectSceneryMask)) {
                posWorld.y += k_GroundProjectSceneryFudge - hit.distance;
            }
        }
        return true;
    }

    /// <summary>
    /// Converts the position to 0 to 1 fractions of the terrain size for GetInterpolatedNormal;
    /// returns the zero vector when no built tile contains it.
    /// </summary>
    public Vector3 GetTerrainNormal(Vector3 posWorld) {
        var containingTile = GetContainingTile(posWorld);
        if (containingTile == null || !containingTile.terrain) {
            return Vector3.zero;
        }
        var localPos = posWorld - containingTile.terrain.transform.position;
        localPos.x /= containingTile.terrain.terrainData.size.x;
        localPos.z /= containingTile.terrain.terrainData.size.z;
        d.Assert(localPos.x >= 0f && localPos.x <= 1f && localPos.z >= 0f && localPos.z <= 1f);
        return containingTile.terrain.terrainData.GetInterpolatedNormal(localPos.x, localPos.z);
    }

    /// <summary>
    /// The tile is found from the ray's origin. With mask 0, only that tile's own terrain collider
    /// is tested; any other mask runs a physics raycast filtered by that mask.
    /// </summary>
    public bool RaycastGround(Ray ray, out RaycastHit hit, float distance, int mask = 0) {
        var containingTile = GetContainingTile(ray.origin);
        if (containingTile == null || !containingTile.terrain) {
            hit = new RaycastHit();
            return false;
        }
        if (mask != 0) {
            return Physics.Raycast(ray, out hit, distance, mask);
        }
        return containingTile.terrain.collider.Raycast(ray, out hit, distance);
    }

    /// <summary>
    /// Uses the same cell lookup as GetBiomeWeightsAtPosition and takes the cell's first biome
    /// index as the principal biome.
    /// </summary>
    public Transform GetImpactPrefab(Vector3 posWorld, string projectileName) {
        var containingTile = GetContainingTile(posWorld);
        if (containingTile == null || !containingTile.terrain) {
            return null;
        }
        // determine the priciple biome
        Vector2 origin = containingTile.coord * cellsPerTileEdge * cellScale;
        Vector2 tileSize = Vector2.one * cellsPerTileEdge * cellScale;
        Vector2 tileMin = origin - tileSize / 2f;
        int cellX = (int)((posWorld.x - tileMin.x) / cellScale);
        int cellZ = (int)((posWorld.z - tileMin.y) / cellScale);
        BiomeMap.MapCell mapCell = containingTile.biomeMapData.cells[cellX, cellZ];
        return CurrentBiomeMap.biomes[mapCell.biomeIndices[0]].GetImpactPrefab(projectileName);
    }

    /// <summary>
    /// A different map rebuilds the music and flags full regeneration. The same map only recycles
    /// tiles that never got terrain. Either way, the state below is reset and WorldIndex advances.
    /// </summary>
    public void SetBiomeMap(BiomeMap map, string seed) {
        if (CurrentBiomeMap != map) {
            Singleton.Manager<ManMusic>.inst.RebuildMusic(map, false);
            regenerateAll = true;
        } else {
            RecycleTiles(t => t.terrain == null);
        }
        base.StopCoroutine("PopulateTile");
        CurrentBiomeMap = map;
        seedString = seed;
        ReinitialiseExistingTiles = true;
        CurrentBiomeWeights = CachedBiomeBlendWeights.CreateInvalid();
        Singleton.Manager<ManMusic>.inst.FadeDownAll();
        Generating = true;
        WorldIndex++;
    }

    /// <summary>
    /// Each UpdateTiles run finishes before the next one starts, so only one runs at a time.
    /// </summary>
    IEnumerator TileUpdateLoop () {
        while (true) {
            yield return StartCoroutine(UpdateTiles());
        }
    }

    /// <summary>
    /// InitTilePool must precede any tile creation because it may change cellsPerTileEdge. The tile
    /// loop is started last, after all state is set.
    /// </summary>
    void Start () {
        InitTemplates();
        InitTilePool();
        InitSkybox();

        k_GroundProjectSceneryMask = Globals.inst.layerScenery.mask | Globals.inst.layerTerrain.mask;
        
        allLightsInScene = FindObjectsOfType<Light>();

        WorldIndex = 0;
        regenerateAll = true;
        ReinitialiseExistingTiles = false;
        CurrentBiomeWeights = CachedBiomeBlendWeights.CreateInvalid();
        Generating = true;

        var thresholds = new List<IntVector2>();
        foreach (int n in m_TileCacheUpdateIntervalThresholds) {
            // Example with a fixed step of 0.02 s and the defaults (speed 100, thresholds 5 and
            // 25): the table becomes (10,5),(50,25).
            float threshold = m_TileCacheMaxSpeed * n * Time.fixedDeltaTime;
            thresholds.Add(new IntVector2((int)Mathf.CeilToInt(threshold), n));
        }
        m_TileRefUpdateFrequencyTable = thresholds.ToArray();

        StartCoroutine(TileUpdateLoop());
    }

    void Update () {
        UpdateEnvironment();
    }

    /// <summary>
    /// While selected in the editor, draws each tile's square in green and the create and recycle
    /// radii around the camera in cyan and blue.
    /// </summary>
    void OnDrawGizmos () {
        if (gameObject.EditorSelected()) {
            float pitch = cellScale * cellsPerTileEdge;
            Gizmos.color = Color.green;
            foreach (var tile in tiles.Values) {
                var pos = new Vector3(tile.coord.x, 0, tile.coord.y) * pitch;
                Gizmos.DrawWireCube(pos, Vector3.one * pitch);
            }
            var pos2 = Application.isPlaying ? Singleton.cameraTrans.position : Vector3.zero;
            Gizmos.color = Color.cyan;
            Gizmos.DrawWireSphere(pos2, tileCreateDistance * pitch);
            Gizmos.color = Color.blue;
            Gizmos.DrawWireSphere(pos2, tileRecycleDistance * pitch);
        }
    }

    /// <summary>
    /// ObjectTypes.Null enumerates every type, skipping the null list at index 0; only built tiles
    /// are included. The values are yielded lazily from the live dictionaries.
    /// </summary>
    public IEnumerable<Visible> EnumerateVisibles (ObjectTypes type = ObjectTypes.Null) {
        if (type == ObjectTypes.Null) {
            foreach (var tile in tiles.Values) {
                if (tile.terrain != null) {
                    foreach (var typedVisibleList in tile.visibles) {
                        if (typedVisibleList == null) {
                            continue;
                        }
                        foreach (var visible in typedVisibleList) {
                            yield return visible.Value;
                        }
                    }
                }
            }
        } else {
            foreach (var tile in tiles.Values) {
                if (tile.terrain != null) {
                    foreach (var visible in tile.visibles[(int)type]) {
                        yield return visible.Value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pooled per-tile state: its terrain, Visibles filed by type and ID, scenery patch count,
    /// biome map data and saved state.
    /// </summary>
    public class Tile
    {
        public IntVector2 coord;
        public Terrain terrain;
        /// <summary>
        /// Indexed by (int)ObjectTypes and sized by the number of enum values, which requires the
        /// values to run from 0 upward with no gaps. Slot 0 (Null) is never allocated.
        /// </summary>
        public Dictionary<int, Visible>[] visibles;
        public Transform staticParent;
        public int patchesToPopulate;
        public BiomeMap.MapData biomeMapData = new BiomeMap.MapData();
        /// <summary>
        /// Null while coord is the invalid coordinate, e.g. for freshly pooled tiles.
        /// </summary>
        Nullable<ManSaveGame.StoredTile> _saveData;

        public Tile(IntVector2 coord, int dimension) {
            visibles = new Dictionary<int, Visible>[objectTypesValues.Length];
            d.Assert(objectTypesValues[0] == (int)ObjectTypes.Null, "Expecting ObjectTypes.Null to be first...");
            for (int i = 1; i < objectTypesValues.Length; ++i) {
                visibles[i] = new Dictionary<int, Visible>(Singleton.Manager<ManTerrain>.inst.initialTileObjectArraySize);
            }
            Reset(coord, dimension);
		}

        /// <summary>
        /// Reads through Nullable.Value, so it is only usable on a tile that has save data
        /// attached.
        /// </summary>
        public ManSaveGame.StoredTile saveData { get { return _saveData.Value; } }

        static int[] objectTypesValues = System.Enum.GetValues(typeof(ObjectTypes)) as int[];

        public void ClearVisibles() {
            for (int i = 1; i < objectTypesValues.Length; ++i) {
                visibles[i].Clear();
            }
        }

        /// <summary>
        /// Reuses the biome map data and dictionaries in place; terrain becomes null until
        /// PopulateTile spawns one.
        /// </summary>
        public void Reset (IntVector2 coord, int dimension) {
            this.coord = coord;
            terrain = null;
            biomeMapData.Init(dimension);
            ClearVisibles();
            patchesToPopulate = 0;
            AttachSaveData();
        }

        public void AttachSaveData() {
            _saveData = coord != IntVector2.invalid ? (ManSaveGame.StoredTile?)Singleton.Manager<ManSaveGame>.inst.GetStoredTile(coord) : null;
        }

        /// <summary>
        /// A duplicate ID logs both names and keeps the existing entry, because Dictionary.Add
        /// throws before changing anything.
        /// </summary>
        public void AddVisible(Visible visible) {
            if (visible.type == ObjectTypes.Null) {
                return;
            }
            try {
                visibles[(int)visible.type].Add(visible.ID, visible);
            } catch (ArgumentException) {
                d.LogError(string.Format("adding visible #{0} '{1}': ID clash with '{2}'", visible.ID, visible.name, visibles[(int)visible.type][visible.ID].name));
            }
        }

        public void RemoveVisible(Visible visible) {
            if (visible.type == ObjectTypes.Null) {
                return;
            }
            visibles[(int)visible.type].Remove(visible.ID);
        }

        /// <summary>
        /// Looks up saved state by the cell coordinate that SpawnScenery set on the dispenser.
        /// </summary>
        public void ReInitResourceDispenser(ResourceDispenser resDisp) {
            ManSaveGame.StoredTile.StoredScenery saveData;
            if (this.saveData.m_Scenery.TryGetValue(resDisp.cellCoord, out saveData)) {
                d.Assert((int)saveData.sceneryType == resDisp.visible.ItemType);
                resDisp.Restore(saveData.health, saveData.regrowTimeout);
            } else {
                resDisp.InitNew();
            }
        }
    }

    /// <summary>
    /// A block of cells [xMin, xMax) by [zMin, zMax) whose scenery is spawned as one unit of work.
    /// </summary>
    class SceneryPatch
    {
        public Tile tile;
        public int xMin, xMax, zMin, zMax;
        Vector3 centre;
        float granularityCoeff;
        /// <summary>
        /// Shared by all patches; set just before each sort so that all sort keys use one camera
        /// position.
        /// </summary>
        public static Vector3 cameraPosition;

        public SceneryPatch(Tile t, int x0, int x1, int z0, int z1, Vector3 worldCentre, int granularity) {
            tile = t;
            xMin = x0;
            xMax = x1;
            zMin = z0;
            zMax = z1;
            centre = worldCentre;
            granularityCoeff = 1f / granularity;
        }

        /// a cheap approximate way to sort patches by distance to the camera
        public int cameraDistanceHeuristic {
            get {
                // Example: a centre 300 units from the camera with granularity 1500 gives 90000 /
                // 1500 = 60.
                return (int)(new Vector2(centre.x - cameraPosition.x, centre.z - cameraPosition.z).sqrMagnitude * granularityCoeff);
            }
        }

        /// <summary>
        /// Reversed comparison so that List.Sort orders patches far to near.
        /// </summary>
        public static int CompareDist (SceneryPatch a, SceneryPatch b) {
            return b.cameraDistanceHeuristic - a.cameraDistanceHeuristic;
        }
    }

    public enum TerrainPopulationStage
    {
        BlendMap,
        HeightMap,
        TextureMap,
        Finalise,
        SceneryMap,
        ScenerySpawn,
    }

    /// <summary>
    /// Wraps one biome map cell, or nothing. When empty, NumWeights is 0, which makes
    /// UpdateEnvironment's loop do nothing. Biome and Weight read through Nullable.Value and must
    /// only be called when Valid.
    /// </summary>
    public struct CachedBiomeBlendWeights
    {
        Nullable<BiomeMap.MapCell> currentMapCell;

        public CachedBiomeBlendWeights(BiomeMap.MapCell mapCell) {
            currentMapCell = mapCell;
        }

        public static CachedBiomeBlendWeights CreateInvalid() {
            return new CachedBiomeBlendWeights();
        }

        public bool Valid { get { return currentMapCell != null; } }
        public int NumWeights { get { return currentMapCell != null ? currentMapCell.Value.weights.Length : 0; } }
        public Biome Biome(int i) { return Singleton.Manager<ManTerrain>.inst.GetBiomeByIndex(currentMapCell.Value.biomeIndices[i]); }
        public float Weight(int i) { return currentMapCell.Value.weights[i]; }
    }
}
