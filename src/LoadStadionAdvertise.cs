/*
 * Scrolls advert textures on the listed renderers. Every ten seconds, a one-second coroutine
 * shifts each mesh's V coordinates in about 20 steps of 0.05 s. Each step moves 0.25 / 20 =
 * 0.0125, for a total of a quarter of the texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadStadionAdvertise : MonoBehaviour {

	public List<Renderer> materialsToSetup;	
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Animate());
	}
	
	IEnumerator Animate(){
		
		while(true){
		
			yield return new WaitForSeconds(10.0f);
		
			StartCoroutine(NextAdvertise());
		
		}
	}
	
	
	IEnumerator NextAdvertise(){
		float animationTime = 1.0f;
		
		float stepTime = 0.05f;
		
		for(float i = 0; i < animationTime; i+= stepTime)
		{
			
			yield return new WaitForSeconds(stepTime);
			
			MoveUV(0.25f/(animationTime/stepTime));
		}
		
	}
	
	public void MoveUV(float increase){
		
		foreach(Renderer rend in materialsToSetup){
		
			// Each renderer must carry a MeshFilter. The shifted UVs go into a new array that is
			// then assigned back to mesh.uv.
			MeshFilter meshf = rend.GetComponent<MeshFilter>();
        	Mesh mesh = meshf.mesh;
        	Vector2[] uvs = new Vector2[mesh.uv.Length];

        	for (int i = 0; i < mesh.uv.Length; i++)
        	{
        		uvs[i] = mesh.uv[i] + new Vector2(0, increase);
        	}
        	mesh.uv = uvs;
		}
	}
}
