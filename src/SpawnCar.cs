/*
 * Spawns cars and coins ahead of a moving object: each frame the spawner moves to 80 units past
 * the z of the object tagged LoockForwardObj. Two countdowns then instantiate a random car or a
 * Coint at a random PointSpawn position. The car interval changes once timeSpawnDilenna, which
 * grows over time, passes 5.
 */
using UnityEngine;

public enum eCloudFlowBehavior
{
    SwitchLeftRight,
    FlowTheSameWay
}
public enum eMoveMethod
{
    LeftRight, 
    UpDown,  
    CircularXY_Clockwise,
    CircularXY_CounterClockwise,
	CircularXZ_Clockwise, 
	CircularXZ_CounterClockwise,
	CircularYZ_Clockwise, 
	CircularYZ_CounterClockwise
}

public class SpawnCar : MonoBehaviour 
{
	public Transform Coint;
	public Transform[]Cars; 
	public GameObject[]PointSpawn;
	public float TimeSpawn;
	public float TimeSpawn_Coint;
	public float timeSpawnDilenna;
	void Start ()
	{
	
	}
	

	void Update () 
	{
	
		if (TimeSpawn > 5) {
		
			TimeSpawn = 0;
		}


		if (TimeSpawn_Coint > 0) {
			TimeSpawn_Coint -= Time.deltaTime;
		}

		if (timeSpawnDilenna < 30) {
		
			// This grows by one every seven seconds, so it passes 5 after about 35 seconds.
			timeSpawnDilenna += Time.deltaTime / 7;
		}


		GameObject forwardObj = GameObject.FindGameObjectWithTag ("LoockForwardObj");


		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, forwardObj.transform.position.z + 80);

		if (TimeSpawn > 0) {
		
			TimeSpawn -= Time.deltaTime;
		}


		if (TimeSpawn <= 0) {
		
			// The int overload of Range excludes its max, so indices run over every PointSpawn entry.
			Instantiate (Cars [Random.Range (0, Cars.Length)], PointSpawn [Random.Range (0, PointSpawn.Length)].transform.position, Quaternion.identity);

			if (timeSpawnDilenna > 5) {	
				TimeSpawn = Random.Range (3f, (6f/timeSpawnDilenna));
			} 

			else {
			
				// The int overload excludes 6, so the interval is 4 or 5 seconds.
				TimeSpawn = Random.Range (4, 6);
			
			}

		}

		if (TimeSpawn_Coint <= 0) {
		
			Instantiate (Coint, PointSpawn [Random.Range (0, PointSpawn.Length)].transform.position, Quaternion.identity);

			// With the int overload, the next coin comes 10 to 14 seconds later.
			TimeSpawn_Coint = Random.Range (10, 15);

		}
	
	}
}
