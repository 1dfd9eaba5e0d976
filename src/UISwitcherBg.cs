/*
 * Builds a unit quad centred on the object and gives it a new material from the
 * Custom/UISwitcherBg shader with the bg and mask textures. Each frame it passes rate to that
 * material's _Offset property. Setting initForce rebuilds the quad and material on the next frame,
 * which picks up changed textures.
 */
using UnityEngine;


public class UISwitcherBg : MonoBehaviour {
	public float rate=0;
	public Material mat;
	public Texture2D bg;
	public Texture2D mask;
	public bool initForce=false;
	MeshFilter meshFilter;
	
	void initalRenderer(){
		meshFilter=gameObject.GetComponent<MeshFilter>();
		Mesh mesh=new Mesh();
		Vector3[] vertices = {
			new Vector3(.5f, .5f),
			new Vector3(.5f, -.5f),
			new Vector3(-.5f, -.5f),
			new Vector3(-.5f, .5f)
		};
		Vector2[] uv = {
			new Vector2(1, 1),
			new Vector2(1, 0),
			new Vector2(0, 0),
			new Vector2(0, 1)
		};
		// Triangles 1-2-0 and 0-2-3 split the quad along the diagonal between corners 0 and 2.
		int[] triangles = { 1, 2, 0, 0, 2,3 };//初始化顶点索引
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		meshFilter.sharedMesh=mesh;
		Material mat =new Material( Shader.Find("Custom/UISwitcherBg"));
		mat.SetTexture("_MainTex",this.bg);
		mat.SetTexture("_MaskTex",this.mask);
		GetComponent<MeshRenderer>().material=mat;
		this.mat =GetComponent<MeshRenderer>().material;
		Debug.Log("init texture");
	}
	
	// Use this for initialization
	void Start () {
		initalRenderer ();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(initForce)
		{
			initalRenderer();
			initForce=false;
		}
		if(mat!=null)
		{
			mat.SetFloat("_Offset", rate);
		}
	}
}
