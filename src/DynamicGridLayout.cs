/*
 * Sizes a GridLayoutGroup's cells from its RectTransform, in edit mode as well. A fixed column
 * count splits the width into equal cells whose height is width times aspectRatio. A fixed row
 * count splits the height, and width is height times aspectRatio. With fitToSize, side padding is
 * first set so every row or column fits the rect, and LateUpdate refits when the child count
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
[RequireComponent(typeof(GridLayoutGroup))]
public class DynamicGridLayout : UIBehaviour {

	public enum FitMode
	{
		None,
		FixedColumnCount,
		FixedRowCount
	}
	
	public FitMode fitMode = FitMode.None;
	[Tooltip("Makes the grid scale itself to fit within its RectTransform. Otherwise the grid may extend off the end and should be scrollable")]
	public bool fitToSize = false;
	[Tooltip("If set to Fixed Column Count this is the number of columns. If Set to Fixed Row Count this is the number of rows")]
	public int constraintCount = 4;

	public float aspectRatio = 1f;

	RectTransform rectTransform;
	
	GridLayoutGroup m_GridLayout;
	public GridLayoutGroup gridLayout
	{
		get
		{
			if(m_GridLayout == null)
			{
				m_GridLayout = GetComponent<GridLayoutGroup>();
			}

			return m_GridLayout;
		}
	}

	int childCount;

	protected override void Awake()
	{
		base.Awake();

		rectTransform = GetComponent<RectTransform>();
	}

	void UpdateGrid()
	{
		// Clamped to at least 1 so the divisions below never divide by zero.
		constraintCount = Mathf.Max(constraintCount, 1);

		// Fetched again here so the fit never depends on Awake having run first.
		rectTransform = GetComponent<RectTransform>();

		if(fitMode == FitMode.FixedColumnCount)
		{
			FitHeightToWidth();
		}
		else if(fitMode == FitMode.FixedRowCount)
		{
			FitWidthToHeight();
		}
	}

	void FitWidthToHeight()
	{
		if(fitToSize && rectTransform.childCount > 0)
		{
			int columns = Mathf.CeilToInt(((float)rectTransform.childCount)/constraintCount);

			float diffHeight = (rectTransform.rect.height/constraintCount) * aspectRatio * columns;
			float diffWidth = diffHeight - rectTransform.rect.width;
			diffWidth += (gridLayout.spacing.x * (columns-1)) + gridLayout.padding.left + gridLayout.padding.right;

			float multiplier = diffHeight/rectTransform.rect.height;
			float finalDiffWidth = diffWidth / multiplier;

			finalDiffWidth -= gridLayout.spacing.y * (constraintCount-1);

			RectOffset padding = gridLayout.padding;

			padding.top = Mathf.Max(0, (int)(finalDiffWidth/2));
			padding.bottom = Mathf.Max(0, (int)(finalDiffWidth/2));

			gridLayout.padding = padding;
		}

		float totalHeightSpacing = gridLayout.spacing.y * (constraintCount-1);
		totalHeightSpacing += gridLayout.padding.top + gridLayout.padding.bottom;
		float maxHeight = (rectTransform.rect.height - totalHeightSpacing)/constraintCount;
		float maxWidth = maxHeight * aspectRatio;

		gridLayout.cellSize = new Vector2(maxWidth, maxHeight);
	}
	
	void FitHeightToWidth()
	{
		if(fitToSize && rectTransform.childCount > 0)
		{
			// Example: width 400, height 200, constraintCount 4, aspectRatio 1, no spacing or
			// padding and 10 children give 3 rows. diffWidth is 300, diffHeight is 100 and
			// multiplier is 0.75, so finalDiffHeight is about 133 and the left and right padding
			// become 66 each.
			int rows = Mathf.CeilToInt(((float)rectTransform.childCount)/constraintCount);

			float diffWidth = (rectTransform.rect.width/constraintCount) * aspectRatio * rows;
			float diffHeight = diffWidth - rectTransform.rect.height;
			diffHeight += (gridLayout.spacing.y * (rows-1)) + gridLayout.padding.top + gridLayout.padding.bottom;

			float multiplier = diffWidth/rectTransform.rect.width;
			float finalDiffHeight = diffHeight / multiplier;

			finalDiffHeight -= gridLayout.spacing.x * (constraintCount-1);

			RectOffset padding = gridLayout.padding;

			padding.left = Mathf.Max(0, (int)(finalDiffHeight/2));
			padding.right = Mathf.Max(0, (int)(finalDiffHeight/2));

			gridLayout.padding = padding;
		}

		float totalWidthSpacing = gridLayout.spacing.x * (constraintCount-1);
		totalWidthSpacing += gridLayout.padding.left + gridLayout.padding.right;
		// Continuing the example, cells become (400 - 132) / 4 = 67 wide and 67 high, so 3 rows
		// take 201, close to the height of 200. Negative results clamp the padding to 0.
		float maxWidth = (rectTransform.rect.width - totalWidthSpacing)/constraintCount;
		float maxHeight = maxWidth * aspectRatio;

		gridLayout.cellSize = new Vector2(maxWidth, maxHeight);
	}
	
	protected override void OnRectTransformDimensionsChange()
	{
		UpdateGrid();
	}
	
	void LateUpdate()
	{
		// Without fitToSize the child count is not tracked, because cell size does not depend on
		// it then.
		if(fitToSize && rectTransform.childCount != childCount)
		{
			childCount = rectTransform.childCount;
			UpdateGrid();
		}
	}
}
