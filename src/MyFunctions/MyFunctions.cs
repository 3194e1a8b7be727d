/*
 * Static helpers for walking scene hierarchies, turning mouse or touch screen positions into world
 * points, wrapping angles into 0 to 360 degrees, and rotating a vector. The hierarchy helpers
 * recurse depth-first over transform children. The rotation helper keeps a hidden parent and child
 * GameObject pair in a static field, created on first use and reused on every later call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MyFunctions
{
	public class MyFunctions : MonoBehaviour {
		
		/// <summary>
		/// Created on first use by RotateVectorTowardRotation and kept between calls. Its first
		/// child is the object that gets carried around during the rotation.
		/// </summary>
		static Transform DummyTransform;
		
		public static void ActivateObjectWithChilds (GameObject ObjectToActivate)
		{

			// Sets the object's own flag, then the recursion repeats it on every descendant, so
			// the whole subtree changes.
			ObjectToActivate.active = true;
			
			
			for (int i = 0; i < ObjectToActivate.transform.childCount; i++)
			{
				ActivateObjectWithChilds(ObjectToActivate.transform.GetChild(i).gameObject);
			}
			
		}
		
		public static void DeactivateObjectWithChilds (GameObject ObjectToActivate)
		{

			ObjectToActivate.active = false;
			
			
			for (int i = 0; i < ObjectToActivate.transform.childCount; i++)
			{
				DeactivateObjectWithChilds(ObjectToActivate.transform.GetChild(i).gameObject);
			}
			
		}
		
		/// <summary>
		/// Reaches direct children only, not grandchildren. With DontRequireReceiver, children that
		/// have no matching method are skipped without an error.
		/// </summary>
		public static void SendMessageToEachChild(GameObject Parent, string Message)
		{
			for (int i = 0; i < Parent.transform.childCount; i++)
			{
					Parent.transform.GetChild(i).SendMessage(Message,SendMessageOptions.DontRequireReceiver);
			}
		}
		
		/// <summary>
		/// Pre-order depth-first search that returns null if nothing matches, and the Parent itself
		/// is never checked. A match deep inside an earlier child's subtree wins over a later
		/// direct child, because later children are skipped once ReturnedObject is set.
		/// </summary>
		public static GameObject GetChildByName(GameObject Parent, string ObjectName)
		{
			GameObject ReturnedObject = null;
			
			for (int i = 0; i < Parent.transform.childCount; i++)
			{
				GameObject CurrentGameObject = Parent.transform.GetChild(i).gameObject;
				
				if (ReturnedObject == null)
				{
					if (CurrentGameObject.name == ObjectName)
					{
						ReturnedObject = CurrentGameObject;
					}
					else 
					{
						ReturnedObject = GetChildByName(CurrentGameObject,ObjectName);
					}
				}
				
			}
			return ReturnedObject;
		}
		
		public static Vector3 GetMousePosition(float distance)
		{
			return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
															  Input.mousePosition.y,
															  distance));
		}
		
		/// <summary>
		/// Uses a fixed depth of 10 world units in front of Camera.main.
		/// </summary>
		public static Vector3 GetMousePosition()
		{
			return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
															  Input.mousePosition.y,
															  10));
		}
		
		public static Vector3 GetTouchPosition(Touch touch, float distance)
		{
			return Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,
															  touch.position.y,
															  distance));
		}
		
		public static Vector3 GetTouchPosition(Touch touch)
		{
			return Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x,
															  touch.position.y,
															  10));
		}
		
		
		
		/// <summary>
		/// Float % keeps the sign of its left operand, so the loop first adds 360 until the value
		/// is not negative. Examples: -30 becomes 330, and 725 becomes 725 % 360 = 5.
		/// </summary>
		public static float NormalizeEulerAngle (float Angle)
		{
			while(Angle<0)
				Angle+=360;
					
			Angle = Angle % 360;
			
		
			return Angle;
		}
		
		public static Vector3 NormalizeEulerAngle (Vector3 Angle)
		{
			while(Angle.x<0)
				Angle.x+=360;
					
			Angle.x = Angle.x % 360;
			
			while(Angle.y<0)
				Angle.y+=360;
					
			Angle.y = Angle.y % 360;
			
			while(Angle.z<0)
				Angle.z+=360;
					
			Angle.z = Angle.z % 360;
			
			
		
			return Angle;
		}
		
		
		/// <summary>
		/// Takes radians and returns degrees in 0 to 360. Example: -π/2 becomes -90 and then 270.
		/// </summary>
		public static float NormalizeAngle (float Angle)
		{
			Angle = Angle / (2*Mathf.PI) * 360;
			
			
			while(Angle<0)
				Angle+=360;
					
			Angle = Angle % 360;
			
		
			return Angle;
		}
		
		public static Vector3 NormalizeAngle (Vector3 Angle)
		{
			Angle.x = Angle.x / (2 * Mathf.PI) * 360;
			while(Angle.x < 0)
				Angle.x+=360;
					
			Angle.x = Angle.x % 360;
			
			
			Angle.y = Angle.y / (2 * Mathf.PI) * 360;
			while(Angle.y < 0)
				Angle.y+=360;
					
			Angle.y = Angle.y % 360;
			
			
			Angle.z = Angle.z / (2 * Mathf.PI) * 360;
			while(Angle.z < 0)
				Angle.z+=360;
					
			Angle.z = Angle.z % 360;
			

			return Angle;
		}
		

		/// <summary>
		/// Sets the child's world position while the parent holds the reset rotation, then turns
		/// the parent to Rotation, which carries the child with it, and returns the child's new
		/// world position. DummyTransform is created at the world origin and is not moved here, so
		/// the turn is about the origin.
		/// </summary>
		public static Vector3 RotateVectorTowardRotation(Vector3 VectorToRotate,
														 Quaternion Rotation)
		{
			if (DummyTransform == null)
			{
				DummyTransform = new GameObject().transform;
			}
			Transform RotatingTransform;
			// The child is made only once, and later calls reuse it through GetChild(0).
			if (DummyTransform.childCount == 0)
			{
				RotatingTransform = new GameObject().transform;
				RotatingTransform.parent = DummyTransform;
			}
			else 
			{
				RotatingTransform = DummyTransform.GetChild(0);
			}
			
				
			DummyTransform.rotation = new Quaternion(0,0,0,0);
	
				
			RotatingTransform.position = VectorToRotate;
			
				
			DummyTransform.rotation = Rotation;
			
			return RotatingTransform.position;
		}
		
		
		/// <summary>
		/// An empty list gives index -1, and the indexer then throws ArgumentOutOfRangeException.
		/// </summary>
		public static Vector3 GetLastElementList(List<Vector3> CurrentList)
		{
			return CurrentList[CurrentList.Count - 1];
		}
	}
	
}
