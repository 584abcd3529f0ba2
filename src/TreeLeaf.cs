/*
 * On its first fireball hit, spawns Leaf 12 units above and removes this handler.
 */
using UnityEngine;

public class TreeLeaf : MonoBehaviour 
{
	public Transform Leaf;
	
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.transform.CompareTag("fireball"))
		{
			Instantiate(Leaf, transform.position - new Vector3(0,-12,0),Quaternion.identity);
			Destroy(GetComponent<TreeLeaf>());
		}
    }
}
