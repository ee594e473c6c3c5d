/*
 * Each 2D trigger entry by the collider picked with SetCollider cuts the controller's Speed by 36.
 * After any trigger entry, the wheel is frozen once Speed is below 73.
 */
using UnityEngine;

namespace DalreTro.UI
{
public class CollisionDetection : MonoBehaviour {

	Collider2D col;
	public LevelUpController controller;
	public Collider2D[] colliders;
		void OnTriggerEnter2D (Collider2D col)
		{
		if (this.col != null && this.col == col)
		{
			controller.Speed -= 36.0f;
		}
		if (controller.Speed < 73.0f)
		{
			controller.FreezWheel();
		}

	}
	public void SetCollider(int index){
		col = colliders [index];
	}
	public Collider2D coll{
		get{return col ;}
	}
}
}
