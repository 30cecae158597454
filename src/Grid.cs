/*
 * Builds a flat tile mesh for a level-editing grid and keeps it in step with the inspector fields,
 * in edit mode as well as play. Start and OnDrawGizmos both call BuildMesh; OnDrawGizmos does so
 * whenever gridSize or tileSize differs from the values cached at the last build, and one mesh
 * feeds both the filter and the collider. OnDrawGizmos also moves the object to (0, gridHeight, 0)
 * when its height differs, draws the grid lines, a cube at mouseCoord while onGrid is set, and a
 * wire box around obj. LoadPrefab collects resource prefabs from five folders into prefab, and
 * Update reloads them when that array is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Resources;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshCollider))]
[RequireComponent(typeof(MeshFilter))]
public class Grid : MonoBehaviour {
	const int gizmoSize = 10;
	
	public float gridHeight = 0.0f;
	
	public float tileSize = 1.0f;
	public float gridSize = 10.0f;
	public Color color = Color.green;
	
	public int selected = -1;
	
	/// <summary>
	/// Set once prefab has been filled; Update clears it when prefab is empty so the next check
	/// reloads.
	/// </summary>
	bool loadPrefab;
	public Object[] prefab;
	public GameObject obj;
	/// <summary>
	/// Sizes the current mesh was built with; OnDrawGizmos rebuilds when either field no longer
	/// matches.
	/// </summary>
	float previousGridSize;
	float previousTileSize;
	
	public Vector3 mouseCoord;
	public bool onGrid;
	// Use this for initialization
	void Start () {
		Debug.Log("STart");
		if(!loadPrefab)
		{
			LoadPrefab();
			loadPrefab = true;
		}
		
		previousGridSize = gridSize;
		previousTileSize = tileSize;
		BuildMesh();
	}
	
	void BuildMesh()
	{
		// gridSize is truncated to int; a gridSize of 10 gives 100 tiles, 200 triangles and 11 x
		// 11 = 121 vertices.
		int numTiles = (int)(gridSize*gridSize);
		int numTris = numTiles*2;
		
		int vSize = (int)(gridSize+1.0f);
		int numVerts = vSize * vSize;
		
		Vector3[] vertices = new Vector3[numVerts];
		Vector3[] normals = new Vector3[numVerts];
		Vector2[] uv = new Vector2[numVerts];
		
		int[] triangles = new int[numTris*3];
		
		int x,z;
		// halfSize counts tiles and is not scaled by tileSize, so with gridSize 10 and tileSize 1
		// vertex x runs from 0*1-5-0.5 = -5.5 to 10*1-5-0.5 = 4.5, half a tile below gridHeight.
		int halfSize = (int)(gridSize/2.0f);
		float halfTile = (tileSize/2.0f);
		
		for(z=0;z<vSize;++z)
		{
			for(x=0;x<vSize;++x)
			{
				vertices[z*vSize+x] = new Vector3(x*tileSize-halfSize-halfTile,
					gridHeight-halfTile,
					z*tileSize-halfSize-halfTile);
				normals[z*vSize+x] = Vector3.up;
				// UV alternates 0 and 1 per vertex, so each tile spans the whole texture, mirrored
				// on every other tile.
				uv[z*vSize+x] = new Vector2(x%2,z%2);
			}
		}
		
		// Each tile is two triangles sharing its diagonal: (x,z), (x,z+1), (x+1,z+1) and (x,z),
		// (x+1,z+1), (x+1,z), stored as six indices starting at squareIndex*6.
		for(z=0;z<gridSize;++z)
		{
			for(x=0;x<gridSize;++x)
			{
				int squareIndex = z*(int)gridSize+x;
				int triangleOffset = squareIndex*6;
				
				triangles[triangleOffset+0] = z*vSize+x + 0;
				triangles[triangleOffset+1] = z*vSize+x + vSize + 0;
				triangles[triangleOffset+2] = z*vSize+x + vSize + 1;
				
				triangles[triangleOffset+3] = z*vSize+x + 0;
				triangles[triangleOffset+4] = z*vSize+x + vSize + 1;
				triangles[triangleOffset+5] = z*vSize+x + 1;
			}
		}
		
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.normals = normals;
		mesh.uv = uv;
		
		MeshFilter filter = GetComponent<MeshFilter>();
		MeshCollider collider = GetComponent<MeshCollider>();
		filter.mesh = mesh;
		// The collider gets the same mesh, so raycasts hit exactly the drawn tiles.
		collider.sharedMesh = mesh;
		
		// Caching the built sizes stops OnDrawGizmos from rebuilding on every draw.
		previousGridSize = gridSize;
		previousTileSize = tileSize;
	}
	
	// Update is called once per frame
	void Update () {
		
		// An empty prefab array clears loadPrefab so the block below loads again.
		if(prefab.Length == 0)
		{
			if(loadPrefab)
			{
				loadPrefab = false;
			}
		}
		
		if(!loadPrefab)
		{
			LoadPrefab();
			loadPrefab = true;
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = color;
		
		if(previousGridSize != gridSize || previousTileSize != tileSize)
		{
			BuildMesh();
		}
		
		if(gridHeight != transform.position.y)
		{
			transform.position = new Vector3(0.0f,gridHeight,0.0f);
		}
		
		Gizmos.color = Color.red;
		
		if(onGrid)
		{
			Gizmos.DrawCube(mouseCoord, new Vector3(tileSize,tileSize,tileSize));
		}
		
		// Objects tagged GameLogicPlane get their localScale multiplied by gizmoSize for the wire
		// box.
		if(obj)
		{
			if(obj.tag != "GameLogicPlane")
			{
				Gizmos.DrawWireCube(obj.transform.position, obj.transform.localScale);
			}
			else
			{
				Gizmos.DrawWireCube(obj.transform.position, obj.transform.localScale*gizmoSize);
			}
		}
		
		Gizmos.color = color;
		
		float halfSize = gridSize / 2.0f;
		float halfTile = tileSize / 2.0f;
		// Lines step one tile from -halfSize*tileSize to +halfSize*tileSize and shift by half a
		// tile onto tile edges; with gridSize 10 and tileSize 1 they sit at -5.5 to 4.5, matching
		// the mesh vertices.
		for(float x = -halfSize * tileSize; x <= halfSize * tileSize; x += tileSize)
		{
			Gizmos.DrawLine(new Vector3(-halfSize,gridHeight-halfTile,Mathf.Floor(x/tileSize)*tileSize-halfTile),
			                new Vector3(halfSize,gridHeight-halfTile,Mathf.Floor(x/tileSize)*tileSize-halfTile));
		}
		
		for(float x = -halfSize*tileSize;x <= halfSize*tileSize;x += tileSize)
		{
			Gizmos.DrawLine(new Vector3(Mathf.Floor(x / tileSize) * tileSize-halfTile,gridHeight-halfTile,-halfSize),
			                new Vector3(Mathf.Floor(x / tileSize) * tileSize-halfTile,gridHeight-halfTile, halfSize));
		}
	}
	
	/// <summary>
	/// Appends each folder in a fixed order, and i holds the count before each append, so an
	/// unchanged count means that folder gave nothing and raises an assert. Each logging loop
	/// prints the whole list so far.
	/// </summary>
	public void LoadPrefab()
	{
		// Load from .prefab file
		ArrayList list = new ArrayList();
		
		int i = 0;
		Debug.Log("Loading Prefab into editor");
		
		list.AddRange(Resources.LoadAll("Prefabs/Objects/Absorbable Objects/Master"));
		
		if(list.Count == i)
		{
			DebugUtility.Assert("Loading Prefab from Absorbable Objects/Master failed",this.gameObject);
		}
		
		i = list.Count;
		foreach(Object e in list)
		{
			Debug.Log("Loading "+e.name);
		}
		
		list.AddRange(Resources.LoadAll("Prefabs/Character"));
		
		if(list.Count == i)
		{
			DebugUtility.Assert("Loading Prefab from Character failed",this.gameObject);
		}
		
		i = list.Count;
		foreach(Object e in list)
		{
			Debug.Log("Loading "+e.name);
		}
		
		list.AddRange(Resources.LoadAll("Prefabs/Objects/Environmental"));
		
		if(list.Count == i)
		{
			DebugUtility.Assert("Loading Prefab from Environmental failed",this.gameObject);
		}
		
		i = list.Count;
		foreach(Object e in list)
		{
			Debug.Log("Loading "+e.name);
		}
		
		list.AddRange(Resources.LoadAll("Prefabs/Objects/Static"));
		
		if(list.Count == i)
		{
			DebugUtility.Assert("Loading Prefab from Static failed",this.gameObject);
		}
		
		i = list.Count;
		foreach(Object e in list)
		{
			Debug.Log("Loading "+e.name);
		}
		
		list.AddRange(Resources.LoadAll("Prefabs/Uility"));
		
		if(list.Count == i)
		{
			DebugUtility.Assert("Loading Prefab from Uility failed",this.gameObject);
		}
		
		i = list.Count;
		foreach(Object e in list)
		{
			Debug.Log("Loading "+e.name);
		}
		// The folder order above sets each prefab's index in this array.
		prefab = (Object[])list.ToArray(typeof(Object));
		
		if(prefab.Length == 0)
		{
			DebugUtility.Assert("Storing of prefab failed",this.gameObject);
		}
		else
		{
			Debug.Log("Loading completed");
			Debug.Log("grid.prefab size = "+prefab.Length);
		}
	}
}
