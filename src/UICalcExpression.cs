/*
 * Sets this object's world x position and its local x and y scale from text expressions compiled
 * by CalcExpression.GetCalcStack, evaluated each frame with GetValue as the name lookup. Stacks
 * are built in Start and again whenever generateStack is set. hasInitedStack records that a build
 * has run. CalcObject builds and applies the expressions for a given GameObject's component if
 * that component has not built them yet.
 */
using UnityEngine;
using System.Collections;

public class UICalcExpression : MonoBehaviour {
	public string positionXExpression;
	public string widthExpression;
	public string heightExpression;
	public bool generateStack=false;
	public Transform[] anchors;
	private ArrayList positionExpressionStack=null;
	private ArrayList widthExpressionStack=null;
	private ArrayList heightExpressionStack=null;
	public bool hasInitedStack=false;

	// Use this for initialization
	void Start () {
		generateStack = true;
		positionExpressionStack=null;
		widthExpressionStack=null;
		heightExpressionStack=null;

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
	
	public void buildStack()
	{
		if(positionXExpression!=null && positionXExpression.Length>0){
			positionExpressionStack = CalcExpression.GetCalcStack(positionXExpression);
		}else{
			positionExpressionStack = null;
		}
		
		
		if(widthExpression!=null && widthExpression.Length>0){
			widthExpressionStack = CalcExpression.GetCalcStack(widthExpression);
		}else{
			widthExpressionStack = null;
		}
		
		if(heightExpression!=null && heightExpression.Length>0){
			heightExpressionStack = CalcExpression.GetCalcStack(heightExpression);
		}else{
			heightExpressionStack = null;
		}
		
		hasInitedStack=true;
	}

	/// <summary>
	/// Skips objects without the component and those whose stacks are already built, so repeated
	/// calls do not recompile.
	/// </summary>
	static void CalcObject(GameObject g)
	{
		UICalcExpression ce= g.GetComponent<UICalcExpression>();
		if(ce!=null && !ce.hasInitedStack)
		{
			ce.buildStack();

			ce.CalcValues();

		}
	}
	
	public void CalcValues()
	{

		if(positionExpressionStack!=null){

			float tx = CalcExpression.Calc(positionExpressionStack, GetValue);
			// Only x changes; y and z are copied from the current world position.
			transform.position = new Vector3(tx, transform.position.y, transform.position.z);
		}


		
		if(widthExpressionStack!=null){

			float tw = CalcExpression.Calc(widthExpressionStack, GetValue);
			// localScale returns a copy, so one axis is changed and the whole vector is assigned
			// back.
			Vector3 scale = transform.localScale;
			scale.x=tw;
			transform.localScale=scale;
		}			
		
		if(heightExpressionStack!=null){
			float th = CalcExpression.Calc(heightExpressionStack, GetValue);
			Vector3 scale =transform.localScale;
			scale.y=th;
			transform.localScale=scale;
		}
	}

	

	
	public float GetValue(string name)
	{
		return 0;
	}
	


}
