/*
 * Each frame, keeps the grid's cells square and sized to the panel height, with spacing at 40
 * percent of the cell size.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridLayoutCellResizer : MonoBehaviour {

	public GridLayoutGroup grid;
	public RectTransform parentPanelRectTransform;
	private float gridSpacing;

	// Use this for initialization
	void Start () {
		grid = GetComponent<GridLayoutGroup>();
		parentPanelRectTransform = gameObject.GetComponent<RectTransform>();
		gridSpacing = grid.spacing.x;
	}
	
	// Update is called once per frame
	void Update () {  

		// Spacing is computed from last frame's cell size, so it trails a resize by one frame: a
		// height of 500 with 5 rows gives 80 by 80 cells, then spacing of 32.
		grid.spacing = grid.cellSize *0.4f; 	
		grid.cellSize = (Vector2.one) * Mathf.RoundToInt(((parentPanelRectTransform.rect.height / grid.constraintCount) *0.8f));
	}
}
