/*
 * Empty component with no behaviour in Start or Update.
 */
using UnityEngine;

public class CarGarageBO : MonoBehaviour {
	
	#region MonoBehaviour
	void Start () {
		
	}

	void Update () {
		
	}
	#endregion

}
