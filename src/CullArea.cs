using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Area that is divided into cells to define a spatial grouping of network objects.
/// </summary>
public class CullArea : MonoBehaviour
{
    //  Maximum number of cells that can be created, including the group ids that are reserved.
    private const int MAX_NUMBER_OF_ALLOWED_CELLS = 250;

    /// <summary>
    /// Maximum number of subdivision levels. Use instead of literal integers.
    /// </summary>
    public const int MAX_NUMBER_OF_SUBDIVISIONS = 3;

    /// <summary>
    /// First group id. Group ids of the cells are counted up from this value.
    /// </summary>
    public readonly byte FIRST_GROUP_ID = 1;

    /// <summary>
    /// Order of the subdivision levels when the area is divided once.
    /// </summary>
    public readonly int[] SUBDIVISION_FIRST_LEVEL_ORDER = new int[]
    {
        0,
        1,
        1,
        1
    };

    /// <summary>
    /// Order of the subdivision levels when the area is divided twice.
    /// </summary>
    public readonly int[] SUBDIVISION_SECOND_LEVEL_ORDER = new int[]
    {
        0,
        2,
        1,
        2,
        0,
        2,
        1,
        2
    };

    /// <summary>
    /// Order of the subdivision levels when the area is divided three times.
    /// </summary>
    public readonly int[] SUBDIVISION_THIRD_LEVEL_ORDER = new int[]
    {
        0,
        3,
        2,
        3,
        1,
        3,
        2,
        3,
        1,
        3,
        2,
        3
    };

    /// <summary>
    /// Rectangle's center position.
    /// </summary>
    public Vector2 Center;

    /// <summary>
    /// Rectangle's size.
    /// </summary>
    public Vector2 Size = new Vector2(25f, 25f);

    /// <summary>
    /// Number of cells along each axis for every subdivision level.
    /// </summary>
    public Vector2[] Subdivisions = new Vector2[MAX_NUMBER_OF_SUBDIVISIONS];

    /// <summary>
    /// Indicates the number of subdivision levels that are used.
    /// </summary>
    public int NumberOfSubdivisions;

    /// <summary>
    /// Whether the area lies in the X-Y plane (true) or in the X-Z plane (false).
    /// </summary>
    public bool YIsUpAxis = true;

    //  option to recreate the cell hierarchy the next time the gizmos are drawn.
    public bool RecreateCellHierarchy;

    //  Group id that is given to the next created cell.
    private byte _idCounter;

    //  Root of the cell hierarchy.
    private CellTree _cellTree;

    // Use to track the total cells created.
    private int _cellCount;

    /// <summary>
    /// Gets the cell hierarchy.
    /// </summary>
    public CellTree CellTree
    {
        get
        {
            return _cellTree;
        }

        private set
        {
            _cellTree = value;
        }
    }

    /// <summary>
    /// Gets the cell game objects.
    /// </summary>
    /// <value> The cell game objects.</value>
    public Dictionary<int, GameObject> CellGameObjects { get; private set; }

    /// <summary>
    /// Gets the number of cells.
    /// </summary>
    /// <value> The total number of cells.</value>
    public int CellCount
    {
        get
        {
            return _cellCount;
        }

        private set
        {
            _cellCount = value;
        }
    }

    /// <summary>
    /// Creates the cell hierarchy.
    /// </summary>
    private void Awake()
    {
        _idCounter = FIRST_GROUP_ID;

        CreateCellHierarchy();
    }

    /// <summary>
    /// Draws the cells visually, recreating the hierarchy first if requested.
    /// </summary>
    public void OnDrawGizmos()
    {
        // The counter is reset on every gizmo draw so that a rebuild numbers cells from
        // FIRST_GROUP_ID again rather than carrying on from the last build.
        _idCounter = FIRST_GROUP_ID;

        // use to generate the cell hierarchy right away if the RecreateCellHierarchy is enabled.
        if (RecreateCellHierarchy)
        {
            CreateCellHierarchy();
        }

        DrawCells();
    }

    /// <summary>
    /// Gets the list of group ids of the cells that cover <c>pos</c>.
    /// </summary>
    /// <param name="pos">The position to search for possible cell bounds match.</param>
    /// <returns> The cell group identifiers of the active cells.</returns>
    public List<byte> GetActiveCells(Vector3 pos)
    {
        List<byte> cells = new List<byte>(0);
        // CellTree must already exist; if the build was skipped, accessing RootNode throws a
        // NullReferenceException.
        this.CellTree.RootNode.GetActiveCells(cells, YIsUpAxis, pos);

        return cells;
    }

    /// <summary>
    /// Creates the root of the cell hierarchy and all of its subdivisions.
    /// </summary>
    private void CreateCellHierarchy()
    {
        // checks if the number of cells surpasses the number of group identifiers that can be used.
        if (!IsCellCountAllowed())
        {
            // In a debug build the error is logged and the method returns, leaving CellTree as it
            // was.
            if (Debug.isDebugBuild)
            {
                Debug.LogError(
                    "There are too many cells created by your subdivision options. " +
                    "Maximum allowed number of cells is " + (MAX_NUMBER_OF_ALLOWED_CELLS - FIRST_GROUP_ID) + ". " +
                    "Current number of cells is " + CellCount + ".");
                return;
            }

            Application.Quit();
        }

        byte rootGroup;

        // The root takes the current counter value and the counter moves on by one. Byte
        // arithmetic wraps past 255, so ids stay unique only while the cell limit holds.
        _idCounter = (byte)((rootGroup = _idCounter) + 1);

        //  instantiates the root
        var rootNode = new CellTreeNode(rootGroup, CellTreeNode.ENodeType.Root, null);

        if (YIsUpAxis)
        {
            // Center and Size are overwritten from the transform on every build, so the scale of
            // the object sets the area's extent.
            Center = new Vector2(transform.position.x, transform.position.y);
            Size = new Vector2(transform.localScale.x, transform.localScale.y);

            rootNode.Center = new Vector3(Center.x, Center.y, 0f);
            rootNode.Size = new Vector3(Size.x, Size.y, 0f);

            // TopLeft holds the minimum corner and BottomRight the maximum corner.
            rootNode.TopLeft = new Vector3(Center.x - (Size.x/2), Center.y - (Size.y/2), 0f);
            rootNode.BottomRight = new Vector3(Center.x + (Size.x/2), Center.y + (Size.y/2), 0f);
        }
        else
        {
            Center = new Vector2(transform.position.x, transform.position.z);
            Size = new Vector2(transform.localScale.x, transform.localScale.z);

            rootNode.Center = new Vector3(Center.x, 0f, Center.y);
            rootNode.Size = new Vector3(Size.x, 0f, Size.y);

            rootNode.TopLeft = new Vector3(Center.x - (Size.x/2), 0f, Center.y - (Size.y/2));
            rootNode.BottomRight = new Vector3(Center.x + (Size.x/2), 0f, Center.y + (Size.y/2));
        }

        //  recursive operation producing all of the subdivision areas
        CreateChildCells(rootNode, 1);

        this.CellTree = new CellTree(rootNode);
        // The request flag is cleared only after a tree has been built.
        RecreateCellHierarchy = false;
    }

    /// <summary>
    /// Checks that the subdivision settings don't create more cells than group identifiers are left.
    /// </summary>
    private bool IsCellCountAllowed()
    {
        int horizontalCells = 1;
        int verticalCells = 1;

        // loops through the list of the subdivisions
        foreach (Vector2 v in Subdivisions)
        {
            // The cast truncates, so 2.7 counts as 2. A zero entry makes the count zero.
            horizontalCells *= (int)v.x;
            verticalCells *= (int)v.y;
        }

        CellCount = horizontalCells * verticalCells;

        return CellCount <= MAX_NUMBER_OF_ALLOWED_CELLS - FIRST_GROUP_ID;
    }

    /// <summary>
    /// Recursively divides the given cell according to the subdivision settings of the given level.
    /// </summary>
    /// <param name="parentCell">The cell to divide.</param>
    /// <param name="level">The subdivision level, starting at 1.</param>
    private void CreateChildCells(CellTreeNode parentCell, int level)
    {
        // Level numbering starts at 1 and indexes Subdivisions[level - 1], so NumberOfSubdivisions
        // must not exceed the array length. A value of 0 leaves only the root.
        if (level > NumberOfSubdivisions)
        {
            return;
        }

        //  the number of subdivisions along the x axis.
        var countX = (int)Subdivisions[level - 1].x;

        //  the number of subdivisions along the second axis.
        var countZ = (int)Subdivisions[level - 1].y;

        //  the starting position of the subdivision along the x axis.
        var startX = parentCell.Center.x - (parentCell.Size.x/2);

        //  the width of a single child cell.
        var cellSizeX = parentCell.Size.x/countX;

        for (var stageX = 0; stageX < countX; stageX++)
        {
            for (var stageZ = 0; stageZ < countZ; stageZ++)
            {
                // For a parent centred at 0 with width 25 and countX 5, the cell width is 5 and
                // startX is -12.5. Cell 0 is then centred at -10 and cell 4 at 10.
                var positionX = startX + (stageX*cellSizeX) + (cellSizeX/2);

                byte childGroup;

                // Ids are handed out depth first: a child takes its id before its own children are
                // built. For example, the root gets 1, its first child 2, and that child's first
                // child 3.
                _idCounter = (byte)((childGroup = _idCounter) + 1);

                // Cells on the last used level become leaves, and all others are inner nodes.
                var childNode = new CellTreeNode(childGroup,
                    NumberOfSubdivisions == level
                        ? CellTreeNode.ENodeType.Leaf
                        : CellTreeNode.ENodeType.Node,
                    parentCell);

                //  y axis switch between front and top view
                if (YIsUpAxis)
                {
                    // The second grid axis is y in the X-Y plane and z in the X-Z plane. The same
                    // count, countZ, is used for both.
                    var gridStartY = parentCell.Center.y - (parentCell.Size.y/2);
                    var gridLocalScaleY = parentCell.Size.y/countZ;
                    var positionY = gridStartY + (stageZ*gridLocalScaleY) + (gridLocalScaleY/2);

                    //  front view
                    childNode.Center = new Vector3(positionX, positionY, 0f);
                    childNode.Size = new Vector3(cellSizeX, gridLocalScaleY, 0f);

                    childNode.TopLeft =
                        new Vector3(positionX - (cellSizeX/2), positionY - (gridLocalScaleY/2), 0f);

                    childNode.BottomRight =
                        new Vector3(positionX + (cellSizeX/2), positionY + (gridLocalScaleY/2), 0f);
                }
                else
                {
                    var gridStartZ = parentCell.Center.z - (parentCell.Size.z/2);
                    var gridLocalScaleZ = parentCell.Size.z/countZ;
                    var positionZ = gridStartZ + (stageZ*gridLocalScaleZ) + (gridLocalScaleZ/2);

                    //  top view
                    childNode.Center = new Vector3(positionX, 0f, positionZ);
                    childNode.Size = new Vector3(cellSizeX, 0f, gridLocalScaleZ);

                    childNode.TopLeft =
                        new Vector3(positionX - (cellSizeX/2), 0f, positionZ - (gridLocalScaleZ/2));

                    childNode.BottomRight =
                        new Vector3(positionX + (cellSizeX/2), 0f, positionZ + (gridLocalScaleZ/2));
                }

                parentCell.AddChild(childNode);

                //  start the next subdivision level over.
                CreateChildCells(childNode, level + 1);
            }
        }
    }

    /// <summary>
    /// Draws the cells, or requests the hierarchy to be recreated if there is none.
    /// </summary>
    private void DrawCells()
    {
        if (this.CellTree != null && this.CellTree.RootNode != null)
        {
            this.CellTree.RootNode.Draw();
        }
        else
        {
            // This sets the flag so that the next OnDrawGizmos call builds the hierarchy before
            // drawing.
            RecreateCellHierarchy = true;
        }
    }
}
