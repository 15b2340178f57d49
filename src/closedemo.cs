/*
 * Quits the running application through Application.Quit when CloseDemo is called.
 */
using UnityEngine;







using UnityEngine.UI;







public class closedemo : MonoBehaviour {

	public void CloseDemo(){
		Application.Quit ();

	}
}
