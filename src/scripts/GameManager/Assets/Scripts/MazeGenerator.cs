using UnityEngine;
using System.Collections.Generic;

/* ******************************************************
 * Kruskal (Modified):
 * Creates the gaps to make the maze playable (unlike DepthlFirst)
 * It generates an uneven maze (unlike RecursionLike)
 * ******************************************************/
public class MazeGenerator : MonoBehaviour {
	
	//internal to maze
	private Cell[,] Grid;
	
	//this matrix sizes count in walkable Pillars
	//final grid is this size + 4, serves as padding
	private int currentSize;
	
	//1 to 1 reference between pillars and cells
	private Cell currentCell;
	
	//maze state
	private bool isGeneratingDepthFirst;
	
	//list to store all the available walls
	private List<Wall> listWalls;
	
	//current wall to set free
	private Wall currentWall;
	
	//kruskal maze state
	private bool isGeneratingKruskal;
	
	//materials
	private List<Cell> matListCell;
	private int matRand;
	private int matXAve;
	private int matZAve;
	private Cell matCell;
	private Vector3 matVector3 = Vector3.zero;
	
	//init
	public OPbase PoolPillars;

	//exposed to manager
	[HideInInspector]
	public Vector3 StartPosition;
	[HideInInspector]
	public Vector3 EndPosition;
	
	//utils
	private void Awake () {
		
		listWalls = new List<Wall>();
		matListCell = new List<Cell>();
	}
	private void Update () {
		
		// Runs one generation step per frame, so the maze forms and pillars sink over many frames.
		if(isGeneratingDepthFirst){
			PassageDepthFirst();
		}
		else if(isGeneratingKruskal){
			PassageKruskal();
		}
	}
	//manager export
	public bool IsGenerating() {
		
		bool state = false;
		
		if(isGeneratingDepthFirst || isGeneratingKruskal){
			
			state = true;
		}
		return state;
	}
	
	/****************************
	 * Depth First
	 * Middle Frame Time
	 ****************************/
	public void GenerateMazeDepthFirst(int size) {
		
		//remove previous pillars
		PoolPillars.RemoveAll();
		
		//initialize matrix size
		currentSize = size;
		
		//1 is the minimum size (to avoid a division by 0)
		if(currentSize < 1) {
			currentSize = 1;
		}
		//reorder walkable Pillars
		if((currentSize % 2) == 0){
			
			currentSize++;
		}
		currentSize = currentSize + 4; //add 4 padding
		
		//divider by 0 check and cap up borders
		if(currentSize > (PoolPillars.Number / (currentSize))) {
			currentSize = (PoolPillars.Number / (currentSize));
		}
		
		//Grid initialization
		Grid = new Cell[currentSize, currentSize];
		
		for(int x = 0; x < currentSize; x++) {
			for(int z = 0; z < currentSize; z++) {
				
				Cell cell = new Cell();
				
				cell.xPos = x;
				cell.zPos = z;
				
				//empty pos
				matVector3.x = x - (currentSize / 2f);
				matVector3.y = 0;
				matVector3.z = z - (currentSize / 2f);
				
				//push pos to cell
				cell.Position = matVector3;
				
				//assign
				Grid[x,z] = cell;
				
				// Outer ring: blocked, no pillar. Next ring: pillars that never sink. Inside:
				// pillars the walk may lower.
				if(x == 0 || x == (currentSize - 1) || z == 0 || z == (currentSize - 1)) {
					
					cell.Blocked = true;
				}
				//padding
				else if(x == 1 || x == (currentSize - 2) || z == 1 || z == (currentSize - 2)) {
					
					PlacePillar(cell, matVector3);
	
					cell.Blocked = true;
				}
				else {
					
					PlacePillar(cell, matVector3);
				}
			}
		}
		
		//initialize cells
		currentCell = Grid[2,2];
		
		//public
		StartPosition = currentCell.Position;
		// Start and end sit on even indices 2 and size - 3, which the two-step walk visits; e.g. 2
		// to 52 for size 55.
		EndPosition = Grid[currentSize - 3,currentSize - 3].Position;
		
		//state
		isGeneratingDepthFirst = true;
	}
	/// <summary>
	/// Here Blocked means visited; the walk jumps two cells and lowers the one between.
	/// </summary>
	private void PassageDepthFirst() {
		
		BlockCell(currentCell);
		
		matListCell.Clear();
		
		//search for an available cell
		if(Grid[currentCell.xPos + 2,currentCell.zPos].Blocked == false) {
			
			// Index ±2 stays inside the grid because walked cells are at least 2 from the edge and
			// the outer ring is always blocked.
			matListCell.Add(Grid[currentCell.xPos + 2,currentCell.zPos]);
		}
		if(Grid[currentCell.xPos - 2,currentCell.zPos].Blocked == false) {
			
			matListCell.Add(Grid[currentCell.xPos - 2,currentCell.zPos]);
		}
		if(Grid[currentCell.xPos,currentCell.zPos + 2].Blocked == false) {
			
			matListCell.Add(Grid[currentCell.xPos,currentCell.zPos + 2]);
		}
		if(Grid[currentCell.xPos,currentCell.zPos - 2].Blocked == false) {
			
			matListCell.Add(Grid[currentCell.xPos,currentCell.zPos - 2]);
		}
		
		//found some!!
		if(matListCell.Count > 0){
			
			//select a random cell
			matRand = Random.Range(0,matListCell.Count);
			matCell = matListCell[matRand];
			
			//deblock the cell in middle
			matXAve = ((currentCell.xPos + matCell.xPos) / 2);
			// Averaging two cells that lie two apart gives the wall cell between them.
			matZAve = ((currentCell.zPos + matCell.zPos) / 2);
			BlockCell(Grid[matXAve,matZAve]);
			
			//set the father to backtrack in case its needed
			matCell.Father = currentCell;
			
			//move the marker to the cell
			currentCell = matCell;
		}
		else {						
			//we can go back?
			if(currentCell.Father != null) {
				
				// Backtracks along Father links; the walk ends when the start, which has no
				// Father, runs out of neighbours.
				currentCell = currentCell.Father;
			}
			else {
				isGeneratingDepthFirst = false;
			}
		}
	}
	
	/***************************************
	 * Kruskal (Modified)
	 * Middle Frame Time (Dangerous in high Sizes)
	 ***************************************/
	public void GenerateMazeKruskal(int size) {
		
		//remove previous pillars
		PoolPillars.RemoveAll();
		// Walls left from an earlier run point into the old grid.
		listWalls.Clear();
		
		//initialize matrix size
		currentSize = size;
		
		//1 is the minimum size (to avoid a division by 0)
		if(currentSize < 1) {
			currentSize = 1;
		}
		// An odd count puts rooms on odd indices at both edges; e.g. 50 becomes 51, then 55 with
		// padding.
		if((currentSize % 2) == 0){
			
			currentSize++;
		}
		currentSize = currentSize + 4; //add 4 padding
		
		//divider by 0 check and cap up borders
		if(currentSize > (PoolPillars.Number / (currentSize))) {
			// Keeps currentSize * currentSize within Number, so each cell gets its own pooled
			// pillar; e.g. Number 2500, size 55: 2500 / 55 = 45, and 45 * 45 = 2025.
			currentSize = (PoolPillars.Number / (currentSize));
		}
		
		//Grid initialization
		Grid = new Cell[currentSize, currentSize];
		
		for(int x = 0; x < currentSize; x++) {
			for(int z = 0; z < currentSize; z++) {
				
				Cell cell = new Cell();
				
				cell.xPos = x;
				cell.zPos = z;
				
				//empty pos
				matVector3.x = x - (currentSize / 2f);
				matVector3.y = 0;
				matVector3.z = z - (currentSize / 2f);
				
				//push pos to cell
				cell.Position = matVector3;
				
				PlacePillar(cell, matVector3);
				
				Grid[x,z] = cell;
			}
		}
		
		//assign values to pillars, search for walls
		for(int x = 0; x < currentSize; x++) {
			for(int z = 0; z < currentSize; z++) {
				// Odd-odd cells are rooms, each in its own set. Even-even cells stay as pillars.
				// Mixed-parity cells are walls between the two rooms on either side.
				matCell = Grid[x,z];
				
				//borders
				if(x == 0 || x == (currentSize - 1) || z == 0 || z == (currentSize - 1)) {
					
					matCell.Blocked = true;
				}
				//walkable pillar test
				else if(x % 2 == 1 && z % 2 == 1) {

					matCell.CurrentSet = new Set(matCell);
				}
				//non traversable pillar test
				else if(x % 2 == 0 && z % 2 == 0) {
					
					matCell.Blocked = true;
				}
				//walkable wall test
				else if(x % 2 == 0 && z % 2 == 1) {
					
					Wall wall = new Wall();
					
					// x is even and off the border here, so x - 1 and x + 1 are odd room indices
					// inside the grid.
					wall.Left = Grid[matCell.xPos - 1,matCell.zPos];
					wall.Mid = matCell;
					wall.Right = Grid[matCell.xPos + 1,matCell.zPos];
					
					listWalls.Add(wall);
				}
				//walkable wall test
				else if(x % 2 == 1 && z % 2 == 0) {
					
					Wall wall = new Wall();
					
					wall.Left = Grid[matCell.xPos,matCell.zPos - 1];
					wall.Mid = matCell;
					wall.Right = Grid[matCell.xPos,matCell.zPos + 1];
					
					listWalls.Add(wall);
				}
			}
		}
		
		//init maze
		StartPosition = Grid[1,1].Position;
		// For an odd size both corners are odd indices, so start and end are rooms.
		EndPosition = Grid[currentSize - 2, currentSize - 2].Position;
		
		//state
		isGeneratingKruskal = true;
	}
	private void PassageKruskal() {
		
		//we still have some walls available
		if(listWalls.Count > 0) {
			
			// Walls are tried in random order, and each is removed whether or not it opens.
			matRand = Random.Range(0,listWalls.Count);
			currentWall = listWalls[matRand];
			
			//are the cells linked already?
			if(currentWall.Left.CurrentSet != currentWall.Right.CurrentSet) {

				// Different sets mean the rooms are not yet connected, so opening this wall adds
				// no loop; the merge keeps this test valid for later walls.
				currentWall.Left.CurrentSet.AddSet(currentWall.Right.CurrentSet);
				
				//break the wall
				BlockCell(currentWall.Left);
				BlockCell(currentWall.Mid);
				BlockCell(currentWall.Right);
			}
			//remove the wall
			listWalls.RemoveAt(matRand);
		}
		else {
			isGeneratingKruskal = false;
		}
	}
	
	/***************************************
	 * Utils
	 ***************************************/
	private void BlockCell(Cell cell) {
		
		// Lowers each cell at most once; cells blocked at setup keep their full height.
		if(!cell.Blocked) {
			cell.Blocked = true;
			
			cell.Pillar.AddComponent<HeightDecreaser>();
		}
	}
	private void PlacePillar(Cell cell, Vector3 pos) {
		
		cell.Pillar = PoolPillars.Get(pos);
		
		// A random quarter turn: 0, 90, 180 or 270 degrees.
		matRand = Random.Range(0,4);
		cell.Pillar.transform.Rotate(0f, 90 * matRand, 0f, Space.Self);
	}
}
