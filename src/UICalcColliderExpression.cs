/*
 * Drives a BoxCollider's centre x and y and size x and y from four text expressions. Each
 * non-empty expression is compiled by CalcExpression.GetCalcStack into a stack. Every frame each
 * stack is evaluated with GetValue as the name-to-value callback, and the result is written into
 * only its own component of the collider. Setting generateStack recompiles the expressions on the
 * next Update, so edited strings take effect. A null or empty expression leaves its collider
 * component untouched.
 */
using UnityEngine;
using System.Collections;

public class UICalcColliderExpression : MonoBehaviour {
	public string colliderXExpression;
	public string colliderYExpression;
	public string colliderWidthExpression;
	public string colliderHeightExpression;
	public bool generateStack=false;
	public Transform[] anchors;
	private ArrayList colliderXExpressionStack=null;
	private ArrayList colliderYExpressionStack=null;
	private ArrayList colliderWidthExpressionStack=null;
	private ArrayList colliderHeightExpressionStack=null;
	// Use this for initialization
	void Start () {
		generateStack = true;
		buildStack();
		this.CalcValues();
	}
	
	// Update is called once per frame
	void Update () {
		if(generateStack)
		{
			buildStack();
			generateStack = false;
		}

		this.CalcValues();
	
	}
	
	/// <summary>
	/// A null or empty string yields a null stack, which CalcValues treats as leaving that
	/// component as it is.
	/// </summary>
	private void buildStack()
	{
		if(colliderXExpression!=null && colliderXExpression.Length>0){
			colliderXExpressionStack = CalcExpression.GetCalcStack(colliderXExpression);
		}else{
			colliderXExpressionStack = null;
		}
		
		if(colliderYExpression!=null && colliderYExpression.Length>0){
			colliderYExpressionStack = CalcExpression.GetCalcStack(colliderYExpression);
		}else{
			colliderYExpressionStack = null;
		}
		
		if(colliderWidthExpression!=null && colliderWidthExpression.Length>0){
			colliderWidthExpressionStack = CalcExpression.GetCalcStack(colliderWidthExpression);
		}else{
			colliderWidthExpressionStack = null;
		}
		
		if(colliderHeightExpression!=null && colliderHeightExpression.Length>0){
			colliderHeightExpressionStack = CalcExpression.GetCalcStack(colliderHeightExpression);
		}else{
			colliderHeightExpressionStack = null;
		}
	}
	
	/// <summary>
	/// Each block reads the current centre or size, replaces one axis and assigns the vector back,
	/// because the Vector3 it gets is a copy; an x result of 2 with centre (0,1,0) gives (2,1,0). A
	/// BoxCollider must be on this object whenever any stack is non-null.
	/// </summary>
	private void CalcValues()
	{
		if(colliderXExpressionStack!=null){
			float tx = CalcExpression.Calc(colliderXExpressionStack,GetValue);
			BoxCollider collider = this.GetComponent<BoxCollider>();
			Vector3 pos =collider.center;
			pos.x=tx;
			collider.center =pos;
		}
		
		if(colliderYExpressionStack!=null){
			float ty = CalcExpression.Calc(colliderYExpressionStack,GetValue);
			BoxCollider collider = this.GetComponent<BoxCollider>();
			Vector3 pos =collider.center;
			pos.y=ty;
			collider.center =pos;
		}
		
		if(colliderWidthExpressionStack!=null){
			float tw = CalcExpression.Calc(colliderWidthExpressionStack,GetValue);
			BoxCollider collider = this.GetComponent<BoxCollider>();
			Vector3 scale =collider.size;
			scale.x=tw;
			collider.size=scale;
		}
		
		if(colliderHeightExpressionStack!=null){
			float th = CalcExpression.Calc(colliderHeightExpressionStack,GetValue);
			BoxCollider collider = this.GetComponent<BoxCollider>();
			Vector3 scale =collider.size;
			scale.y=th;
			collider.size=scale;
		}
	}
	
	public float GetValue(string name)
	{
		return 0;
	}
	
	
	
}
