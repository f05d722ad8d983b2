/*
 * On start, lines up every child along z at a fixed spacing of 38.395 units, starting at the first
 * child's z and keeping each child's x and y.
 */
using UnityEngine;

public class TracksGenerator : MonoBehaviour
{
	float nexter;

	void Start()
	{
		nexter = transform.GetChild(0).position.z;
	
		for (int i = 0; i <= transform.childCount-1; i++)
		{
			transform.GetChild(i).position = new Vector3 (transform.GetChild(i).position.x,transform.GetChild(i).position.y, nexter);
			nexter = nexter + 38.395f;
		}
	}

	void Update()
	{
		
	}
}
