/*
 * Backstory screen drawn with Unity's immediate-mode GUI. Each OnGUI call redraws a fixed credits
 * strip along the bottom of the screen, a scrollable block of story text and a button that returns
 * to the main menu. The only state kept between frames is the scroll offset. Start and Update do
 * nothing.
 */
using UnityEngine;

public class GUI_About : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {



	}

	/// <summary>
	/// Holds the scroll offset between OnGUI calls, because the immediate-mode GUI does not keep
	/// it.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;

	void OnGUI () 
	{
		// Credits label in the bottom 80 pixels, the same text the main menu shows.
		GUI.Label(new Rect(20f, Screen.height - 80f, Screen.width - 20f, 80f),"A Canadian cross-country first-person stealth platformer runner double-crossing heist caper adventure about a penny. \nV0.01, Created by Jordan Pike, April 17, 2014, \nfor 03-60-477-01, Winter 2014, Dr. Casey Morrow, University of Northfield");


		// The scroll view is half the screen wide and half as high. BeginScrollView returns the
		// new offset, and it is stored back so that scrolling persists.
		scrollPosition = GUILayout.BeginScrollView (scrollPosition, GUILayout.Width (Screen.width * 0.5f), GUILayout.Height(Screen.height * 0.5f));
		GUILayout.Label("The Canadian Penny, worth $0.01 CDN, and less in USD, ceased production in 2012, and was discontinued in 2013. Originally created in 1858, this would end over 150 years of the miniscule currency. But this also allowed coin collectors the opportunity to obtain a truly complete collection of the Canadian Penny, and interest grew to an all time high, to try to collect the coin as far back as possible.\n\nOne penny in particular, nicknamed the '1936 dot cent,' was considered one of the rarest Canadian pennies left in existence. Made between the reign of British royalty King Edward VIII and King George VI, it contains a small dot in the design to prove that they were made in 1937, as opposed to changing the 1936 mint. Only four known specimens of this coin exist, three of which are in private collections, making it one of the only coins not contained in the Canadian Currency Museum. The last one seen in auction sold for over $400,000.\n\nYour grandfather had a 'dot cent,' kept for years since he was a boy, his lucky penny made 77 years ago, the year of his birth. But during his frail age, the penny was stolen in front of his eyes, and he left bed-ridden. You, a skilled thief (or 'pickpocket connoiseur,' as you prefer), decide to take matters into your own hands, and get back the dot penny. It won't be easy: you'll team up with a hacker, a coin collector, an antique dealer, a mob boss, a superstitious millionaire, a sneaky con-artist, a police chief, a puppy collar manufacturer/professional puppy thrower , and more, each with their own plans for obtaining the prized coin. Even worse, you have an unusual moral of not using weapons, even when you double-cross your allies and they send their minions after you.\n\nSo you run. Run faster. Don't stop. Don't let them catch you. Find the penny and make your escape. Lead your enemies astray, and against each other while you flee. If you're careful, you might pull off one of the greatest robbery capers in Canadian history (which isn't saying much, but it's a start).\n\nIncidently, the gameplay has very little to do with this story, but it makes the context a little more interesting.");
		GUILayout.EndScrollView ();

		// Sits where the main menu draws its Quit button, and loads the MainMenu scene when
		// clicked.
		if (GUI.Button (new Rect (Screen.width - 200, Screen.height * 0.1f + 150, 200, 50),"Main Menu")) {
			Application.LoadLevel ("MainMenu");
		}
	}
}
