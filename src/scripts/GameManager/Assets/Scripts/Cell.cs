/*
 * Maze data: Cell holds grid indices, world position, blocked state, a parent link and its pillar;
 * Set groups cells, and AddSet moves another set's cells in and repoints them; Wall joins two
 * cells through a middle one.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cell {
	//position
	public int xPos;
	public int zPos;
	
	public Vector3 Position;
	
	//state
	public bool Blocked;
	
	//reference
	public Cell Father;
	
	public GameObject Pillar;
	
	//wall detection
	public Set CurrentSet;
}

public class Set {
	public List<Cell> ListCell;
	
	public Set(Cell cell) {
		ListCell = new List<Cell>();
		ListCell.Add(cell);
	}
	public void AddSet(Set setToAdd){
		foreach(Cell cell in setToAdd.ListCell) {
			cell.CurrentSet = this;
			ListCell.Add(cell);
		}
	}
}

public class Wall {
	public Cell Mid;
	public Cell Left;
	public Cell Right;
}
