/*
 * Plays an NGUI sprite animation from the atlas sprites whose names start with a prefix, ordered
 * by name length and then by text, so frame10 follows frame9. Start delays the first run by a
 * random time up to deltaTime, or by dt when showNow is set. Update advances one frame per 1/mFPS
 * seconds, and only once deltaTime has passed since the last cycle ended. After a full pass it
 * either waits to run again (loop) or stops. Nothing plays with fewer than two frames.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISpriteAnimationFixed : MonoBehaviour
{

	public int framesPerSecond
	{
		get { return mFPS; }
		set { mFPS = value; }
	}

	public string namePrefix
	{
		get { return mPrefix; }
		set 
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}

	public bool loop
	{
		get { return mLoop; }
		set { mLoop = value; }
	}

	public int frames { get { return mSpriteNames.Count; } }
	public bool showNow=false;
	public float deltaTime=0;
	public float dt=0;
	[SerializeField] public int mFPS = 30;
	[SerializeField] public string mPrefix = "";
	[SerializeField] public bool mLoop = true;	
	private float lastAnimationTime =0;
	private float mDelta = 0f;
	private int mIndex = 0;
	private bool mActive = true;
	List<string> mSpriteNames = new List<string>();

	private int namePrefixComparer(string a,string b){
		if(a.Length>b.Length)
			return 1;
		if(a.Length<b.Length)
			return -1;
		return a.CompareTo(b);
		
	}
	
	void RebuildSpriteList(){
		mSpriteNames.Clear();
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null && sprite.atlas != null)
			foreach (UIAtlas.Sprite s in sprite.atlas.spriteList) if (s.name.StartsWith(mPrefix)) mSpriteNames.Add(s.name);
		mSpriteNames.Sort(namePrefixComparer);
	}

	public bool isPlaying { get { return mActive; } }

	public void Reset() {
		mActive = true;
		mIndex = 0;
	}

	void Start(){
		RebuildSpriteList();
		if(!showNow)
			lastAnimationTime= Time.time+Random.Range(0f,this.deltaTime);
		else
			lastAnimationTime= Time.time+dt;
	}
	void Update(){ 
		if(mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f){ 
			if(Time.time>lastAnimationTime+deltaTime ||lastAnimationTime<=0f){
				mDelta += Time.deltaTime;
				float rate = 1f/mFPS;

				if (rate < mDelta){ 

					mDelta =(rate > 0f) ? mDelta- rate : 0f;
					// mIndex reaches Count one step after the last frame is shown, so that step
					// changes nothing. The following step resets the index and shows frame 0
					// again, then the deltaTime wait starts over.
					if (mIndex >= mSpriteNames.Count){
						mIndex = 0;
						mActive = loop;
						mDelta=0;
						lastAnimationTime = Time.time;
					}else mIndex++;
					if (mIndex < mSpriteNames.Count) GetComponent<UISprite>().spriteName = mSpriteNames[mIndex];
				}
			}
		}
	}

}
