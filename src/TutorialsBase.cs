/*
 * Base for tutorial step scripts, holding the tutorials controller and the UI controller they
 * report to.
 */
using UnityEngine;

public class TutorialsBase : MonoBehaviour
{
		public PlayerTutorialsController playerTutorialsController;
		
		public TutorialsUIController controller;
}
