using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawns enemy cars at the top of the road while Constant.totalEnemyCount lasts, and keeps the
/// cars of each prefab in a list of their own.
/// </summary>
public class EnemySpawnerScriptCSS : MonoBehaviour {
	
	public GameObject[] enemyCars;
	public float spawnDelay = 2f;
	public int roadHalfWidth = 150;
	
	// The cars on the road, one list for each prefab.
	public List<GameObject>[] enemyLists;
	
	#region MonoBehaviour
	void Start () {
		enemyLists = new List<GameObject>[enemyCars.Length];
		
		for(int i = 0; i < enemyCars.Length; i++)
		{
			enemyLists[i] = new List<GameObject>();
		}
		
		StartCoroutine(spawnEnemies());
	}
	#endregion
	
	IEnumerator spawnEnemies()
	{
		yield return new WaitForSeconds(spawnDelay);
		
		while(Constant.totalEnemyCount > 0)
		{
			int index = Random.Range(0, enemyCars.Length);
			GameObject car = Instantiate(enemyCars[index]) as GameObject;
			car.transform.position = new Vector3(Random.Range(-roadHalfWidth, roadHalfWidth), transform.position.y, transform.position.z);
			enemyLists[index].Add(car);
			Constant.totalEnemyCount--;
			
			StartCoroutine(setStatsOnceStarted(car, index));
			
			yield return new WaitForSeconds(spawnDelay);
		}
	}
	
	IEnumerator setStatsOnceStarted(GameObject car, int index)
	{
		yield return null;
		
		car.GetComponent<CarBO>().setEnemyStats(index);
	}
	
	public void RemoveObjectsFromList(int index, GameObject car)
	{
		enemyLists[index].Remove(car);
	}
}
