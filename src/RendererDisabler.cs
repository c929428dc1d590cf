using UnityEngine;

public class RendererDisabler : MonoBehaviour {

	// Use this for initialization
	private void Awake () {

        // Needs a MeshRenderer on the same object. The mesh is hidden while the object itself
        // stays active.
        GetComponent<MeshRenderer>().enabled = false;
	}	
}
