/*
 * Loads the mission table from a tab-separated text resource into an array of Mission records, one
 * per data row. The constructor that takes a GameSetting reads every line after the header and
 * skips rows with fewer than ten tab-separated fields. It parses the remaining fields by position
 * and gives each Mission the same GameSetting. Several Mission getters read that GameSetting's
 * completed-mission count each time they are accessed, so once the count passes a threshold their
 * values replace the parsed ones.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class StaticMissionContent
{
	public Mission[] missions;
	public class Mission
	{
		public string scen;
		public string story;
		public int difficulty;
		public string missionName;
		public string missionDescription;
		public string type;
		public string recommendWeapon;
		public string scenShortcut;
		/// <summary>
		/// Once completeMissionsCount reaches 145, this getter returns a fixed 2.5 and ignores the
		/// stored value. Below 145 it returns whatever the setter stored.
		/// </summary>
		public double attack_Rate
		{
			get
			{
				if (gameSetting.playerConfiguration.completeMissionsCount >= 145)
				{
					return 2.5f;
				}
				return _attack_Rate;
			}
			set
			{
				_attack_Rate = value;
			}
		}
		private double _attack_Rate;
		/// <summary>
		/// From 145 completed missions on, the HP rate grows by 5 for each further mission: 145
		/// gives 150 and 150 gives 175. The parsed value is used only below 145.
		/// </summary>
		public double hp_rate
		{
			get
			{
				if (gameSetting.playerConfiguration.completeMissionsCount >= 145)
				{
					return (gameSetting.playerConfiguration.completeMissionsCount - 145) * 5 + 150;
				}
				return _hp_rate;
			}
			set
			{
				_hp_rate = value;
			}
		}
		private double _hp_rate;
		public double zombieCashRate;
		/// <summary>
		/// Uses a strict greater-than, unlike attack_Rate and hp_rate, so at exactly 145 the parsed
		/// value still applies. At 146, exp is 146 × 3 = 438.
		/// </summary>
		public int exp
		{
			get
			{
				if (gameSetting.playerConfiguration.completeMissionsCount > 145)
				{
					return gameSetting.playerConfiguration.completeMissionsCount * 3;
				}
				return _exp;
			}
			set
			{
				_exp = value;
			}
		}
		private int _exp;
		/// <summary>
		/// Also switches only above 145: at 146 completed missions, cash is 146 × 100 + 200 =
		/// 14800.
		/// </summary>
		public int cash
		{
			get
			{
				if (gameSetting.playerConfiguration.completeMissionsCount > 145)
				{
					return gameSetting.playerConfiguration.completeMissionsCount * 100 + 200;
				}
				return _cash;
			}
			set
			{
				_cash = value;
			}
		}
		private int _cash;
		public int gold;
		public string reward_item_id;
		public int reward_item_num;
		
		GameSetting gameSetting;
		
		public Mission()
		{
		}
		public Mission(GameSetting gameSetting)
		{
			this.gameSetting = gameSetting;
		}
	}
	
	GameSetting gameSetting;
	
	/// <summary>
	/// Resource path that the GameSetting constructor passes to Resources.Load.
	/// </summary>
	string fileName = GameSetting.RES_TEXT_ZOMBIE_MISSION;
	public StaticMissionContent()
	{
	}
	public StaticMissionContent (GameSetting gameSetting)
	{
		this.gameSetting = gameSetting;
		
		
		TextAsset text = Resources.Load (fileName, typeof(TextAsset)) as TextAsset;
		
		string[] lineArray = text.text.Split ('\n');
		
		Debug.Log ("lineArray:" + lineArray.Length);
		
		// With the header alone, missions stays null.
		if (lineArray.Length > 1) {
			
			
			List<Mission> list = new List<Mission> ();

			
			for (int i=1; i<lineArray.Length; i++) {
				string[] contentArray = lineArray [i].Split ('\t');
				
				if (contentArray.Length >= 10) {
					Mission m = new Mission (gameSetting);
					
					// Fields are consumed in this fixed order through the running column index, so
					// a change to the file's column layout means changing this sequence.
					var column = 0;
					m.scen = contentArray [column++];
					m.story = contentArray [column++];
					m.difficulty = int.Parse (contentArray [column++]); 
					m.missionName = contentArray [column++];
					m.missionDescription = contentArray [column++];
					m.type = contentArray [column++];
					m.recommendWeapon = contentArray [column++];
					m.scenShortcut = contentArray [column++];
					
					// These assignments go through the property setters into the backing fields.
					// The getters may still replace them later, depending on the player's
					// progress.
					m.attack_Rate = double.Parse (contentArray [column++]); 
					m.hp_rate = double.Parse (contentArray [column++]); 
					m.zombieCashRate = double.Parse (contentArray [column++]);
					
					m.cash = int.Parse (contentArray [column++]); 
					m.gold = int.Parse (contentArray [column++]);
					m.reward_item_id = contentArray [column++];
					m.reward_item_num = int.Parse (contentArray [column++]); 
					m.exp = int.Parse (contentArray [column++]);
					
					list.Add (m);
				}
				

			}
			
			missions = list.ToArray ();
			
		}
		
	}

}
