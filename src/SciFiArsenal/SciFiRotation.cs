using UnityEngine;

namespace SciFiArsenal
{
	/// <summary>
	/// Spins this object every frame; rotateVector is in degrees per second, so (0, 90, 0) turns a
	/// quarter turn each second.
	/// </summary>
	public class SciFiRotation : MonoBehaviour {

		public enum spaceEnum {Local , World}
		public spaceEnum rotateSpace ;

		[Header("Rotate axises by degrees per second")]
		// The rotatation axis and degrees/second
		public Vector3 rotateVector = Vector3.zero ;

		void Start () {
		}

		void Update () {
			
			// The two checks are independent ifs, but an enum value matches only one, so exactly
			// one rotation runs per frame.
			if (rotateSpace == spaceEnum.Local)
			{
				// rotate around local space
				transform.Rotate(rotateVector * Time.deltaTime) ;
			}

			if(rotateSpace == spaceEnum.World)
			{
				// rotate around the world space
				transform.Rotate(rotateVector * Time.deltaTime , Space.World);
			}
		}
	}
}
