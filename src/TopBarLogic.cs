/*
 * Handles the top bar's buttons: it navigates to the shop bank, equipment and weapon scenes, or
 * back, showing the loading panel first. It also handles Escape-key back navigation and opens the
 * settings and hint panels. updateUserInfo refreshes the experience bar, which reads its rate back
 * through GetExperienceRate from the player configuration.
 */
using UnityEngine;
public class TopBarLogic : MonoBehaviour
{

		public TopBarExperienceBar topBarExperienceBar;
		
		public GameObject panelLoading;
		
		public GameObject panelSetting;
		
		public GameObject panelHint;
	
		public bool isTop;
		
		public Transform backBtn;
		
		public bool goBack = true;
	
		// Use this for initialization
		void Start ()
		{
				updateUserInfo ();
		}

		void OnDestroy ()
		{
		}
		
		// Update is called once per frame
		void Update ()
		{
				// Escape goes back only after the tutorials, with goBack set, and when canGoBack
				// allows it (not on the top bar of a top scene).
				if (Input.GetKeyUp (KeyCode.Escape)) {
						if (canGoBack ()) {
								if (GameSetting.GetInstance ().isTutorialsOver) {
										if (goBack) {
												OnBack ();
										} 

								} 
								
						}
						
				}
		}
		
		public bool canGoBack ()
		
		{
				// A bar flagged as top blocks Escape-key back navigation.
				return !isTop;
		}

		public void updateUserInfo ()
		{
				topBarExperienceBar.updateData ();

		}
		
		/// <summary>
		/// Adds the gold, refreshes the bar, and then saves.
		/// </summary>
		private void GetFreeCoin (int gold)
		{
				GameSetting.GetInstance ().addGold (gold);
				updateUserInfo ();
				GameSetting.GetInstance ().save ();
		}

    public float GetExperienceRate()
    {
        return GameSetting.GetInstance().playerConfiguration.GetLevelRate();
        
    }

		public void OnPushToBank ()
		{
				GameSetting.GetInstance ().bankSource = GameSetting.BANK_SOURCE.TOPBAR;
				// Records the bank as the target in LevelController before the shop scene loads
				// asynchronously.
				LevelController.GetInstance ().transmitObject = "bank";
				LevelController.GetInstance ().loadLevelAsync ("shop");
				showLoading ();
		}

		private void FreeGoldListener ()
		{
				// Grants a fixed 100 cash and 5 gold as one resource purchase.
				Resource res = default(Resource);
				res.cash = 100;
				res.gold = 5;
				GameSetting.GetInstance ().purchaseSingleResource (res);
				updateUserInfo ();
		}

		public void OnPushToEquip ()
		{
				GameSetting.GetInstance ().bankSource = GameSetting.BANK_SOURCE.TOPBAR;
				LevelController.GetInstance ().loadLevelAsync ("Equip");
				showLoading ();
		}

		public void OnPushToWeapon ()
		{

				GameSetting.GetInstance ().bankSource = GameSetting.BANK_SOURCE.TOPBAR;
				LevelController.GetInstance ().loadLevelAsync ("weapon");
				showLoading ();
		}

		public void OnBack ()
		{
				// Shows the loading panel before leaving the scene.
				panelLoading.SetActive (true);
				LevelController.GetInstance ().backLastLevel ();
		}

		public void showLoading ()
		{
			
			
				panelLoading.SetActive (true);
				
				
		}

		public void ShowPanelSetting ()
		{
			
				// The copy is parented under the bar with unit scale at local z of -160.
				// ShowPanelHint places its panel the same way.
				GameObject panel = Instantiate (panelSetting) as GameObject;
				panel.transform.parent = transform;
				panel.transform.localScale = Vector3.one;
				panel.transform.localPosition = new Vector3 (0, 0, -160);
			
			
		}

		public void ShowPanelHint ()
		{
			
				GameObject panel = GameObject.Instantiate (panelHint) as GameObject;
				panel.transform.parent = this.transform;
				panel.transform.localScale = Vector3.one;
				panel.transform.localPosition = new Vector3 (0, 0, -160);
			
			
		}


		public void OpenGiftDialog ()
		{
		}

}
