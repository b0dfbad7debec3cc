/*
 * Bakes a six-face cubemap from a biome's skydome object by casting rays onto it and sampling its
 * texture. StartUpdate swaps in a fresh clone of the skydome, keeps the previous object in pDome,
 * stores the save callback and sets start. The next Update runs GenerateCubeMap as a coroutine on
 * biomeToUpdate, so that field must already refer to the same biome. When every face is done, the
 * coroutine calls the save callback, then restores the previous skydome and destroys the clone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class SkydomeUpdater : MonoBehaviour
{
    public List<Biome> biomes;    
    bool start;
    GameObject tempDome;
    GameObject pDome;
    public bool IAmAwake { get; private set; }
    [HideInInspector]
    public Biome biomeToUpdate;

	public SkydomeUpdater() {
	}


    /// <summary>
    /// Set by StartUpdate and invoked through DoSaveAction once the coroutine finishes.
    /// </summary>
    System.Action textureSwapReplace;
    
    void DoSaveAction()
    {
        textureSwapReplace();
    }

    public void ResetAwake()
    {
        IAmAwake = false;
    }

    void RefreshDomesAction(Biome.Skydome dome)
    {
        // Puts the held skydome back before destroying the temporary clone made by
        // InitializeObjectSwap.
        dome.skydome = pDome;
        DestroyImmediate(tempDome);
    }
    

    public void StartUpdate(Biome biome, System.Action replaceFn)
    {
        
        InitializeObjectSwap(biome.skydome);
        textureSwapReplace = replaceFn;
        start = true;
    }

    public void InitializeObjectSwap(Biome.Skydome dome)
    {
        
        tempDome = Instantiate(dome.skydome, Vector3.zero, Quaternion.identity) as GameObject;
        pDome = dome.skydome;
        dome.skydome = tempDome;
    }

    void Awake()
    {
        IAmAwake = true;
    }
	void Update()
	{
        if (start)
        {
            // Cleared first so that each StartUpdate starts the coroutine only once.
            start = false;
            StartCoroutine(GenerateCubeMap(biomeToUpdate.skydome, DoSaveAction, () => RefreshDomesAction(biomeToUpdate.skydome)));
        }
	}

    

    public IEnumerator GenerateCubeMap(Biome.Skydome skydome, System.Action doSave, System.Action refreshDomes)
    { 
        skydome.textureName = skydome.skydome.renderer.sharedMaterial.mainTexture.name;
        // Face orientations, in the same order as matTexNames entries 0 to 5 used below.
        Vector3[] rotations = new Vector3[6]
        {
            new Vector3(0,0,0),
            new Vector3(0,180,0),
            new Vector3(0,90,0),
            new Vector3(0,270,0),
            new Vector3(-90,0,0),
            new Vector3(90,0,0)
        };
        Texture2D domeTex = skydome.skydome.transform.renderer.sharedMaterial.mainTexture as Texture2D;
        // Faces are square, sized from the width of the material's first texture.
        int textureSize = skydome.skydomeMaterial.GetTexture(skydome.matTexNames[0]).width;
        int i = 0;
        foreach (Vector3 r in rotations)
        {
            skydome.textureHolder = new Texture2D(textureSize, textureSize);
            skydome.skydome.transform.eulerAngles = r;
            for (int y = -textureSize / 2; y < textureSize / 2; ++y)
            {
                for (int x = -textureSize / 2; x < textureSize / 2; ++x)
                {
                    // Maps pixel offsets to -0.5..0.5 on the plane z = -0.5, and each ray aims at
                    // the dome's position. With size 512, x = -256 gives -0.5.
                    Vector3 startPos = new Vector3((float)x / textureSize, (float)y / textureSize, -0.5f);
                    Ray ray = new Ray(startPos, skydome.skydome.transform.position - startPos);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit))
                    {

                        // Pixels whose ray misses keep the new texture's default colour.
                        skydome.textureHolder.SetPixel(x + textureSize / 2, y + textureSize / 2, domeTex.GetPixel((int)(hit.textureCoord.x * domeTex.width), (int)(hit.textureCoord.y * domeTex.height)));
                    }
                }
                //Wait to spread pipeline effect out more
                if (y % 32 == 0)
                {
                    // The fraction of this face that is done, divided by six. With size 512 and y
                    // = 0, this gives 256*512/262144/6 ≈ 0.083, so progress ≈ 8.3 + i*16.67
                    // percent.
                    float currentImgProgress = ((float)y + (float)(textureSize / 2)) * textureSize / (textureSize * textureSize) / 6f;
                    skydome.progress = currentImgProgress * 100 + i * 16.666666f;
                    yield return null;
                }
            }
            // Uploads the SetPixel changes before the texture is assigned to face i.
            skydome.textureHolder.Apply();
            skydome.skydomeMaterial.SetTexture(skydome.matTexNames[i], skydome.textureHolder);
            i++;
        }
        doSave();
        refreshDomes();
    }
}
