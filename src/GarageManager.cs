/*
 * Runs the garage screen, where one car model and its info table are shown at a time and left and
 * right step through them without wrapping. Ownership, money, share status and the chosen car live
 * in PlayerPrefs; Start reads them, and buying, sharing or choosing writes them back. Using a car
 * stores its index in carSelected, which GameManager reads when activating a car, then returns to
 * the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GarageManager : MonoBehaviour {

	public GameObject[] CarsInGarage;
	public GameObject[] tabelsForCars;

	[SerializeField]
	private Text moneyText;


	int i;
	int CarSelected;
	int carsBought;
	[SerializeField]
	private bool[] boughts;
	/// <summary>
	/// Indexed by CarSelected, so there must be an entry for every garage car; the first car costs
	/// nothing.
	/// </summary>
	int[] prices={0,15000,20000};
	[SerializeField]
	private GameObject BuyBut;
	[SerializeField]
	private GameObject UseBut;
	[SerializeField]
	private GameObject noMoneyPanel;
	[SerializeField]
	private GameObject ShareeButton;
	int  isShared;
	private AudioSource audioSource;
	public AudioClip bleep;
	public AudioClip succes;


	// Use this for initialization
	void Start () 
	{
		isShared =PlayerPrefs.GetInt ("isShared");
		if (isShared == 1) 
		{
			ShareeButton.SetActive (false);
		}
		audioSource = GetComponent<AudioSource> ();
		moneyText.text = "Money: " + PlayerPrefs.GetInt ("money");
		// Defaults to 1 so a new player owns the first car.
		carsBought = PlayerPrefs.GetInt ("carsBought", 1);
		startShowCarsFunction ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void startShowCarsFunction()
	{
		CarsInGarage [0].SetActive (true);
		BuyBut.SetActive (false);
		UseBut.SetActive (true);
		for (i = 1; i < CarsInGarage.Length; i++) 
		{
			CarsInGarage [i].SetActive (false);
		}
		// Ownership is stored only as a count: a carsBought of 2 marks slots 0 and 1 as owned,
		// whichever car was actually bought, so boughts must hold at least that many entries.
		for (i = 0; i < carsBought; ++i) 
		{
			boughts [i] = true;
		}
	}
	IEnumerator showNoMoney()
	{
		noMoneyPanel.SetActive (true);
		yield return new WaitForSeconds (2);
		noMoneyPanel.SetActive (false);
	}
	public void ShareButton()
	{
		// Sharing unlocks one more car by raising the count; reloading Garage makes Start rebuild
		// boughts from the new value.
		PlayerPrefs.SetInt ("carsBought",carsBought+1);
		carsBought =PlayerPrefs.GetInt ("carsBought");
		PlayerPrefs.SetInt ("isShared", 1);
		isShared = PlayerPrefs.GetInt ("isShared");
		Application.OpenURL ("https://www.social.example/driving-game-page");
		SceneManager.LoadScene ("Garage");
	}
	public void BuyButton()
	{

		if (PlayerPrefs.GetInt ("money") >= prices [CarSelected]) 
		{
			audioSource.PlayOneShot (succes);
			boughts [CarSelected] = true;
			// Money is read again from PlayerPrefs rather than cached, e.g. 20000 with a price of
			// 15000 leaves 5000.
			PlayerPrefs.SetInt ("money",PlayerPrefs.GetInt ("money") - prices [CarSelected]);
			PlayerPrefs.SetInt ("carsBought",carsBought+1);
			carsBought =PlayerPrefs.GetInt ("carsBought");
			BuyBut.SetActive (false);
			UseBut.SetActive (true);
		}
		else
		{
			// Without enough money the panel shows for two seconds and nothing is saved.
			StartCoroutine (showNoMoney ());
		}
	}
	public void UseButton()
	{
		audioSource.PlayOneShot (bleep);
		// GameManager.Start activates the car at this index.
		PlayerPrefs.SetInt ("carSelected",CarSelected);
		Destroy (GameManager.instance);
		SceneManager.LoadScene ("MainMenuSCENE");
	}
	public void left()
	{
		audioSource.PlayOneShot (bleep);
		int activeIndex = 0;
		// Finds the shown car by scanning for an active one and hides it with its table;
		// activeIndex stays 0 if none is active.
		for(i=0;i<CarsInGarage.Length;i++)
		{
			if(CarsInGarage[i].activeInHierarchy)
			{
				activeIndex=i;

				CarsInGarage[i].SetActive(false);
				tabelsForCars[i].SetActive(false);
			}
		}
		// At the first car the same car is shown again, so stepping left stops rather than
		// wrapping.
		if (activeIndex == 0) 
		{
			CarsInGarage [activeIndex].SetActive (true);
			tabelsForCars [activeIndex].SetActive (true);
			if (boughts [activeIndex]) 
			{
				BuyBut.SetActive (false);
				UseBut.SetActive (true);
			}
			else
			{
				BuyBut.SetActive (true);
				UseBut.SetActive (false);
			}
			CarSelected = activeIndex;
		} 
		else
		{
			activeIndex--;
			CarsInGarage [activeIndex].SetActive (true);
			tabelsForCars [activeIndex].SetActive (true);
			if (boughts [activeIndex]) 
			{
				BuyBut.SetActive (false);
				UseBut.SetActive (true);
			}
			else
			{
				BuyBut.SetActive (true);
				UseBut.SetActive (false);
			}
			CarSelected = activeIndex;
		}
	}
	public void right()
	{
		audioSource.PlayOneShot (bleep);
		int activeIndex = 0;
		for(i=0;i<CarsInGarage.Length;i++)
		{
			if(CarsInGarage[i].activeInHierarchy)
			{
				activeIndex=i;

				CarsInGarage[i].SetActive(false);
				tabelsForCars[i].SetActive(false);
			}
		}
		// Same clamp at the last car: with three cars, index 2 stays at 2.
		if (activeIndex == CarsInGarage.Length - 1) 
		{
			CarsInGarage [activeIndex].SetActive (true);
			tabelsForCars [activeIndex].SetActive (true);
			if (boughts [activeIndex])
			{
				BuyBut.SetActive (false);
				UseBut.SetActive (true);
			}
			else
			{
				BuyBut.SetActive (true);
				UseBut.SetActive (false);
			}
			CarSelected = activeIndex;
		} 
		else
		{
			activeIndex++;
			CarsInGarage [activeIndex].SetActive (true);
			tabelsForCars [activeIndex].SetActive (true);
			if (boughts [activeIndex]) 
			{
				BuyBut.SetActive (false);
				UseBut.SetActive (true);
			}
			else
			{
				BuyBut.SetActive (true);
				UseBut.SetActive (false);
			}
			CarSelected = activeIndex;
		}

	}
}
