/*
 * Each frame, measures the distance from this object to the first object tagged Jeep and sets
 * isChasing while that distance is under seeDistance. getDistancia returns the last measured
 * distance.
 */
using UnityEngine;

[System.Serializable]
public class EnemyPositionRadar : MonoBehaviour {
	
	public float dist = 0.0f;
	public bool isChasing = false;
	public float seeDistance = 50;
	
	public void Start () {

		
	} 
	public void Update () {	
		
		GameObject[] allJeep;
		allJeep = GameObject.FindGameObjectsWithTag("Jeep");
		
		GameObject jeep = allJeep[0];
		dist = Vector3.Distance(jeep.transform.position, transform.position);
		
		if (transform != null)
		{
			if (dist < seeDistance)			
				isChasing = true;			
			else			
				isChasing = false;		
		}
		else
		{			
			isChasing = false;		
		}
	}
	
	public float getDistancia(){
		
		return dist;
		
	}	
}
