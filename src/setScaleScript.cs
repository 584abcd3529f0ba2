/*
 * Records the object's starting scale and box collider size, keeps the object at unit scale each
 * physics step while it has no parent, and reapplies the recorded collider size every 0.06
 * seconds.
 */
using UnityEngine;

public class setScaleScript : MonoBehaviour 
{
	public Vector3 localScale;
	public Vector3 vec_localScale;
	public Vector3 vec_Size;
	public BoxCollider boxCollider;
	private Transform myTransform;

	void  Start ()
	{
		myTransform=transform;
		localScale=new Vector3(1,1,1);
		vec_localScale=myTransform.localScale;
		boxCollider=myTransform.GetComponent<BoxCollider>();
		vec_Size=boxCollider.size;
		InvokeRepeating("setScale",0.01f,.06f);
	}
	
	void  FixedUpdate ()
	{
		if (myTransform.parent){
			return;
		}
		myTransform.localScale=localScale;

	}

	void setScale()
	{
		myTransform.localScale.Scale(vec_localScale);

		boxCollider.size=vec_Size;

	}
}
