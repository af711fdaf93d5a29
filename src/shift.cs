/*
 * At start, copies the first 11 materials of t's renderer into materials. Then it colours t's
 * fifth material (index 4) blue or red, depending on the static excavatorselectionscript.selection
 * flag.
 */
using UnityEngine;

public class shift : MonoBehaviour {
public Material[] materials;
public GameObject t;
	void Start () {
		materials=new Material[11];        	
		for(int i=0; i<materials.Length;i++) 
		{
			materials[i]=t.transform.renderer.materials[i];

		}

		if(!excavatorselectionscript.selection)
		{
				t.transform.renderer.materials[4].color = Color.blue;
						
		}
		else if(excavatorselectionscript.selection)
		{
				t.transform.renderer.materials[4].color = Color.red;

		}

	}
	
	void Update () {

	
	}
}
