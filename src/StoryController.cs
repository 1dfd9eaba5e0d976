/*
 * Runs the active story mission in a scene. On scene load it takes the pending mission from
 * LevelController, finds or instantiates the story prefab named after it, and starts that prefab's
 * SFSM_Sniper_Zombie state machine. After that it relays gameplay events (shots, headshots,
 * deaths, kill counts, timer, protected NPC health) either to the story object by SendMessage or
 * to the SnipUIManager. One second after loading, it compares the story's zombie types with those
 * the player has already met, saves the union in the player configuration, and shows any newly met
 * types outside tutorials.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class StoryController : MonoBehaviour ,IStoryController
{
		public SnipUIManager snipUIManager;
		public string currentStoryName;
		public bool isProtectMode;
		private float _protectTargetHpRate;
		public GameObject currentStoryGameObject { get; set;}
		/// <summary>
		/// False until a story object has been started.
		/// </summary>
		public bool isOver {
				get {
						if (currentStoryGameObject == null) {
								return false;
						}
						return currentStoryGameObject.GetComponent<SFSM_Sniper_Zombie> ().isOver;
				}
		}
		
		public float protectTargetHpRate {
				get {
						return _protectTargetHpRate;
				}
		}
		
		WeaponConfiguration.Glove glove;
		
		StaticMissionContent.Mission mission;
		
		// Use this for initialization
		void Start ()
		{
				Debug.Log ("StoryController start");
				snipUIManager.storyController = this;
				
				// The glove found here is what goldRate reads.
				glove = GameSetting.GetInstance ().gloveWithId (GameSetting.GetInstance ().playerConfiguration.glove.itemId);

				

				
		}
		
		/// <summary>
		/// Links the state machine back to this controller and to the mission, enables it, and
		/// records the story object. isOver, addShot and addHeadShot all read
		/// currentStoryGameObject.
		/// </summary>
		private void startStory (SFSM_Sniper_Zombie sm, StaticMissionContent.Mission mission)
		{
				sm.storyController = this;
				sm.mission = mission;
				sm.enabled = true;
				
				// Protect mode is set only for a Protect enemy type and cleared otherwise, so a
				// flag from an earlier story does not carry over.
				if (sm.storyEnemyType == SFSM_Sniper_Zombie.StoryEnemyType.Protect) {
						isProtectMode = true;
				} else {
						isProtectMode = false;
				}
				snipUIManager.setStoryType (sm.storyType, sm.storyEnemyType);
				
				currentStoryName = mission.story;
				
				currentStoryGameObject = sm.gameObject;
				
				
				
		}
		
		public void addKillStreakGold (int gold)
		{
				
				
				
		}
		
		/// <summary>
		/// The glove's increaseCash is added to 1: an increaseCash of 0.5 gives a rate of 1.5, and
		/// no glove gives 1.
		/// </summary>
		public float goldRate ()
		{
				if (glove == null) {
						return 1f;
				}
				return glove.increaseCash + 1f;
		}
		
		/// <summary>
		/// Scales gold by the mission's zombieCashRate only while a story object exists. For
		/// example, 10 gold at rate 1.5 gives 15, truncated by the cast. The UI shows the scaled
		/// amount, or the unscaled amount when no story is running.
		/// </summary>
		public void addHeadShot (int gold)
		{
				
				double cashRate = 1;
				
				if (currentStoryGameObject != null) {
						
						cashRate = mission.zombieCashRate;
						
						gold = (int)(gold * cashRate);
						
						currentStoryGameObject.SendMessage ("addHeadShot", gold);
				} 
				
				
				
				
				snipUIManager.ShowHeadShot (gold);
				
		}
		
		public void updateKillStreak (int num)
		{
				snipUIManager.OnUpdateKillStreak (num);
		}
		
		/// <summary>
		/// Repeats the scene-load lookup without the delayed zombie check. It reuses an object
		/// already in the scene named after the story, otherwise instantiates "Story/" plus that
		/// name. Renaming the object makes later Find calls match it.
		/// </summary>
		public void continueMission ()
		{

				if (mission != null) {
						GameObject storyobj = GameObject.Find (mission.story);
						if (storyobj == null) {
								storyobj = Instantiate (Resources.Load ("Story/" + mission.story)) as GameObject;
						}
						storyobj.name = mission.story;
						SFSM_Sniper_Zombie sm = storyobj.GetComponent<SFSM_Sniper_Zombie> ();
						
						startStory (sm, mission);
				}

				
		}
		

		
		void OnLevelWasLoaded ()
		{
				// The mission stays as LevelController handed it over; when it is null, nothing is
				// started.
				mission = LevelController.nextMission;

		Debug.Log ("StoryController Get storyName:" + (mission != null ? mission.story : ""));
		if (mission != null) {
			GameObject storyobj = GameObject.Find (mission.story);
			if (storyobj == null) {
				storyobj = Instantiate (Resources.Load ("Story/" + mission.story)) as GameObject;
			}
			storyobj.name = mission.story;
			SFSM_Sniper_Zombie sm = storyobj.GetComponent<SFSM_Sniper_Zombie> ();
			
			startStory (sm, mission);				
			
			// Waits one second so the story is running before the met-zombie check.
			StartCoroutine (checkMeetZombiesDelay (sm));
		}
				
				

				
				
		}
		
		IEnumerator checkMeetZombiesDelay (SFSM_Sniper_Zombie sm)
		{
				yield return new WaitForSeconds (1f);
				
				checkMeetZombies (sm);
		}
		
		/// <summary>
		/// Returns false only when new types were found and shown. It returns true otherwise,
		/// including on the first recorded call.
		/// </summary>
		bool checkMeetZombies (SFSM_Sniper_Zombie sm)
		{
				string[] meetZombieTypes = GameSetting.GetInstance ().playerConfiguration.meetZombieTypes;
				
				string[] zombieTypes = sm.zombieTypes;

				
				
				// Removes the first "Run" from each name, so a running variant counts as the same
				// type: "WalkerRun" becomes "Walker".
				for (int i = 0; i < zombieTypes.Length; i++) {
						if (zombieTypes [i].Contains ("Run")) {
								var s = zombieTypes [i];
								zombieTypes [i] = s.Remove (s.IndexOf ("Run"), 3);
						}
				}
				
				
				
				
				// Drops duplicates and keeps the first-seen order.
				List<string> filter = new List<string> ();
				
				for (int i = 0; i < zombieTypes.Length; i++) {
						if (!filter.Contains (zombieTypes [i])) {
								filter.Add (zombieTypes [i]);
						}
				}
				
				zombieTypes = filter.ToArray ();
				
				
				List<string> newZombies = new List<string> ();
				
				Dictionary<string ,bool> data = new Dictionary<string ,bool> (); 
				
				//first time
				if (meetZombieTypes == null || meetZombieTypes.Length <= 0) {
						meetZombieTypes = zombieTypes;
						GameSetting.GetInstance ().playerConfiguration.meetZombieTypes = meetZombieTypes;
						GameSetting.GetInstance ().save ();
						return true;
				}
				
				
				for (int i = 0; i <zombieTypes.Length; i++) {
						bool isNew = false; 
						
						data [zombieTypes [i]] = true;
						
						// isNew is set when the type already appears in the met list, so types
						// that leave it false are the ones added to newZombies.
						for (int j = 0; j < meetZombieTypes.Length; j++) {
								
								if (zombieTypes [i] == meetZombieTypes [j]) {
										isNew = true;
								} 
						}
						if (!isNew) {
								newZombies.Add (zombieTypes [i]);
						}
						
						
						
						
						
				}
				
				
				// The dictionary keys now hold every type from this story plus those met before,
				// with duplicates merged.
				for (int j = 0; j <meetZombieTypes.Length; j++) {
						data [meetZombieTypes [j]] = true;
				}
				
				int count = 0;
				string[] union = new string[data.Count];
				
				foreach (string key in data.Keys) {
						union [count++] = key;				
				}
				
				GameSetting.GetInstance ().playerConfiguration.meetZombieTypes = union;
				GameSetting.GetInstance ().save (); 

				if (newZombies.Count > 0) {

					// Tutorial stories still record the types but never show the new-zombie panel.
					if(!currentStoryName.StartsWith("Tutorials"))
						{
		                	Debug.Log ("new Zombies:" + newZombies);

							snipUIManager.ShowNewZombieTypeController (newZombies.ToArray ());
							return false;
						}
				}
				return true;
		}

		
		public void addShot ()
		{
				
				if (currentStoryGameObject != null) {
						currentStoryGameObject.SendMessage ("addShot");
				} 
		}


		
		// Update is called once per frame
		void Update ()
		{
		}
		
		
		
		public void OnNPCDie ()
		{
				// Fails the current mission when the protected NPC dies.
				currentStoryGameObject.SendMessage ("OnMissionFailed");
		}
		
		public void OnPlayerDie ()
		{
				if (currentStoryGameObject != null) {
						currentStoryGameObject.SendMessage ("OnMissionFailed");
						
						
				}
		}
		
		public void OnUpdateKillNum (int num, int sum)
		{
				if (snipUIManager != null) {
						
						snipUIManager.OnUpdateKillNum (num, sum);
						
				}
		}

		public void OnUpdateTime (float time)
		{
				if (snipUIManager != null) {
						
						snipUIManager.OnUpdateTime (time);
						
				}
		}

		public void OnNPCUpdateHp (float rate)
		{          

			snipUIManager.OnUpdateHp(rate , -1);
			// Kept so that protectTargetHpRate reports the latest NPC health rate.
			_protectTargetHpRate = rate;

		}
}
