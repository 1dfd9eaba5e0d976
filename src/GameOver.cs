/*
 * Drives the game-over screen: showGameOverScreen activates it, and mainMenuButtonPressed hides it
 * and loads the "main" scene. The other buttons open market pages, using fixed indexes 0 and 1
 * into otherGamesAndroid_Id or the androidID of the GameFunctions object.
 */
using UnityEngine;
using System;


[Serializable]
public class GameOver : MonoBehaviour
{
	public GameObject gameOverScreen;
	public string[] otherGamesAndroid_Id;
	public string[] otherGamesIOS_Id;


	/// <summary>
	/// id indexes otherGamesAndroid_Id; an index past its end throws.
	/// </summary>
	public void downloadGame (int id)
	{
		Debug.Log("Android Game " + id + " ID: " + otherGamesAndroid_Id[id]);
		Application.OpenURL("market://details?id=" + otherGamesAndroid_Id[id]);
	}

	public void game1ButtonPressed ()
	{
		downloadGame(0);
	}

	public void game2ButtonPressed ()
	{
		downloadGame(1);
	}

	public void Main ()
	{
	}

	public void mainMenuButtonPressed ()
	{
		gameOverScreen.SetActive(false);
		Application.LoadLevel("main");
	}

	public void rateButtonPressed ()
	{
		Application.OpenURL("market://details?id=" + GameObject.Find("GameFunctions").GetComponent<GameFunctions>().androidID);
	}

	public void showGameOverScreen ()
	{
		gameOverScreen.SetActive(true);
	}

	public void Start ()
	{
	}
}
