/*
 * Lays out this object's children in a single row or column centred on its origin, one cellWidth
 * or cellHeight apart, optionally sorted by name. Start lays them out once; a call to Reposition
 * before Start only sets a request that Update carries out. Each child keeps its own z.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UIGridMid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;

	
	public float cellWidth = 200f;

	public float cellHeight = 200f;

	public bool hideInactive = true;

	public bool repositionNow = false;

	public int maxPerLine = 0;

	
	public bool sorted = false;

	private bool mStarted = false;

	
	public void Reposition()
	{
		// Before Start the layout is deferred through repositionNow, which Update picks up.
		if (!mStarted)
		{
			repositionNow = true;
		}
		else
		{
			Transform myTrans = transform;

			float x;
			float y;
			// With hideInactive, inactive children get no slot and do not count for the centring.
			List<Transform> list = new List<Transform>();

			for (int i = 0; i < myTrans.childCount; ++i)
			{
				Transform t = myTrans.GetChild(i);

				if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
			}

			
			if (arrangement == Arrangement.Horizontal)
			{
				// A starting index of -(n-1)/2 centres the row: with 3 children and cellWidth 200,
				// x runs -1, 0, 1, giving positions -200, 0 and 200.
				x = -(list.Count - 1f) / 2f;
				y = 0;
			}
			
			else
			{
				// In vertical mode the index x runs down the column by cellHeight, so the same
				// centring value starts it and the X offset y is 0.
				x = -(list.Count - 1f) / 2f;
				y = 0;
				
			}
		
			Debug.Log("x:" + x + " " + (cellWidth * x));

			
			if (sorted)
			{
				list.Sort(SortByName);

				for (int i = 0, listCount = list.Count; i < listCount; ++i)
				{
					Transform t = list[i];
					float z = t.localPosition.z;
					
					
					// Vertical puts the index on y and negates it, so children run downward: with
					// 2 children and cellHeight 100, y is 50 and then -50.
					t.localPosition = (arrangement == Arrangement.Horizontal) ?
						new Vector3(cellWidth * x, -cellHeight * y, z):
                		new Vector3(cellWidth * y, -cellHeight * x, z);
					
	
					x += 1;
					
				}
			}
			else
			{
				for (int i = 0; i < list.Count; ++i)
				{
					Transform t = list[i];
						float z = t.localPosition.z;
						
						
						t.localPosition = (arrangement == Arrangement.Horizontal) ?
							new Vector3(cellWidth * x, -cellHeight * y, z):
	                		new Vector3(cellWidth * y, -cellHeight * x, z);
						
						
		
						x += 1;
				}
			}

			
			
		}
	}



	public static int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }

	
	void Start ()
	{
		mStarted = true;
		Reposition();
		
	}

	
	void Update ()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}
}
