using UnityEngine;

public class PenFarba : MonoBehaviour {


    public UV[] uvs;
	// Use this for initialization
	void Start () {
        uvs[Random.Range(0, 2)].enabled = true;
	}
	

}
