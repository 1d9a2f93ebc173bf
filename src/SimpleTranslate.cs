using System.Collections;
using UnityEngine;

public class SimpleTranslate : MonoBehaviour
{
		public eLocalAxis _Axis;		// Axis to which the movement will be parallel to
		public bool _LocalSpace = true;	// Do you want to move in local space or world space of the object?
	
		/// <summary>
		/// Captured once in Start, so later rotation of the object does not change the path.
		/// OnEnable runs before Start, so the first frame moves by a zero vector.
		/// </summary>
		Vector3 Direction = Vector3.zero;		// Direction in which the object will be going
		int mDir = 1;

		void Start ()
		{

			// Setting the axis of movement of the object locally
			if (_LocalSpace) {
					switch (_Axis) {
					case eLocalAxis.x:
							Direction = transform.right;
							break;
					case eLocalAxis.y:
							Direction = transform.up;
							break;
					case eLocalAxis.z:
							Direction = transform.forward;
							break;
					}
			}
			// Setting the axis of movement of the object globally
			else {
					switch (_Axis) {
					case eLocalAxis.x:
							Direction = Vector3.right;
							break;
					case eLocalAxis.y:
							Direction = Vector3.up;
							break;
					case eLocalAxis.z:
							Direction = Vector3.forward;
							break;
					}
			}
		}

		private void OnEnable ()
		{
				// Stopping by name first keeps re-enabling from running two loops; the string must
				// match the method name exactly.
				StopCoroutine ("StartTranslating");
				StartCoroutine ("StartTranslating");
		}

		private void OnDisable ()
		{
				StopCoroutine ("StartTranslating");
		}

		IEnumerator StartTranslating ()
		{
				while (true) {
						// Moves 0.1 units per frame, so speed depends on frame rate.
						transform.Translate (Direction * 0.1f * mDir);
						yield return null;
				}
		}
	
		/// <summary>
		/// Sets the direction rather than toggling it, so touching the same boundary twice cannot
		/// reverse it wrongly.
		/// </summary>
		void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.name == "MCLeftCollider") {
						mDir = 1;
				}
				if (other.gameObject.name == "MCRightCollider") {
						mDir = -1;
				}
		}
}
