/*
 * Raises the static DropPoint event with this GameObject when a collider tagged CarCollider enters
 * its trigger, and ignores every other collider.
 */
using UnityEngine;
using System;
public class Point: BasePoint

{	
	public static event Action<GameObject> DropPoint;
		

	public override int GetTagging()
	{
		return	base.GetTagging();
	} 

	void OnTriggerEnter(Collider collider)
	{
		if(collider.transform.tag!="CarCollider")
		{
			return;
		}
		if(Point.DropPoint!=null)
			Point.DropPoint(this.gameObject);
	}
}
