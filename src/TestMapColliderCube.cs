/*
 * Marks one map grid cell with a flat colored tile. Setting index places and sizes the tile over
 * that cell, and setting block colors it red when blocked or green when open.
 */
using UnityEngine;

public class TestMapColliderCube : MonoBehaviour {

    private MeshRenderer _Renderer;
    private Material material;
    
    private int mIndex;
    public int index
    {
        get { return mIndex; }
        set
        {
            mIndex = value;
            ResetPosition(mIndex);
        }
    }

    private bool mBlock;
    public bool block
    {
        get { return mBlock; }
        set
        {
            mBlock = value;
            if (_Renderer == null)
            {
                _Renderer = GetComponent<MeshRenderer>();
                // The material is created on the first block assignment and kept, so later
                // assignments only change its color.
                _Renderer.sharedMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
            }
            if (mBlock)
            {
                _Renderer.sharedMaterial.color = Color.red;
            }
            else
            {
                _Renderer.sharedMaterial.color = Color.green;
            }
        }
    }
	// Use this for initialization
	void Start () {
        if (collider != null)
        {
            collider.enabled = false;
        }
    }

    private void ResetPosition(int iIndex)
    {
        GameMap mapHandler = GameWorld.GlobalBattle.MapHandler;
        int hCount = mapHandler.GridHeightCount;
        int wCount = mapHandler.GridWidthCount;

        // Grid sizes are divided by ServerPoint.UNIT_SCALE to scale them to the transform's units.
        float cellW = mapHandler.GridWidth() / ServerPoint.UNIT_SCALE;
        float cellH = mapHandler.GridHeight() / ServerPoint.UNIT_SCALE;
        // Row-major layout: with 10 cells per row, index 23 gives column 3 and row 2, so the tile
        // centre sits at x = 3.5 cell widths and z = 2.5 cell heights.
        int wIndex = iIndex % wCount;
        int hIndex = iIndex / wCount;

        // A y scale of 0.01 keeps the tile flat.
        this.transform.localScale = new Vector3(cellW, 0.01f, cellH);
        this.transform.position = new Vector3(cellW * 0.5f + cellW * wIndex, 0, cellH * 0.5f + cellH * hIndex);
    }
}
