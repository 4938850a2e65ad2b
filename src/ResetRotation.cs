/*
 * Each Update sets the world rotation to identity, cancelling rotation inherited from the parent.
 */
using UnityEngine;

public class ResetRotation : MonoBehaviour 
{
	
	void Update () 
	{
		transform.rotation = Quaternion.identity;
	}
}
