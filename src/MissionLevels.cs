/*
 * Holds an int array; GetLevelValue returns -1 when none is set.
 */
using UnityEngine;
using Vectrosity;

public class MissionLevels{

	public int[] levelValues;

	public int[] GetValues(){
		return levelValues;
	}

	public int GetLevelValue(int index){
		if(levelValues != null)
			return levelValues[index];
		else
		return -1;
	}
}
