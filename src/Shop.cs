/*
 * Runs the shop screen. Buttons spend the score stored on GameManager on lives, fuel, magnets,
 * doublers, stars and the second and third planes, or start purchases, offers and ads through
 * SmartIAP, TapjoyPlugin and VungleAd. A score purchase checks the balance, applies the item,
 * subtracts the cost and calls SaveAll. If the balance is short, it shows the DEAD pop-up instead.
 * Update refreshes the count labels every frame, keeps the like button usable until the like is
 * recorded, and raises lives to a minimum set by the selected plane. SetShop changes tabs by
 * activating the Reiter whose index matches the ShopType value.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class Shop : MonoBehaviour
{
	private void Start()
	{
		// This applies the tab chosen in the inspector, which is EXTRAS by default.
		this.SetShop(this.shopType);
	}

	private void Update()
	{
		if (GameManager.Instance().didLike)
		{
			this.likeButton.isEnabled = false;
		}
		if (!GameManager.Instance().didLike)
		{
			this.likeButton.isEnabled = true;
		}
		this.heart.text = GameManager.Instance().currentLifes.ToString();
		this.fuel.text = GameManager.Instance().currentFuel.ToString();
		this.magnet.text = GameManager.Instance().currentMagnets.ToString();
		this.doubleCoin.text = GameManager.Instance().currentDouble.ToString();
		this.star.text = GameManager.Instance().currentStar.ToString();
		// Minimum lives per plane: type 0 keeps at least 2, type 1 at least 3, type 2 at least 4,
		// and other types get no minimum. Example: with plane 1 and 1 life, lives become 3. The
		// labels above were already written, so the new count shows on the next frame.
		switch (GameManager.Instance().planeType)
		{
		case 0:
			if (GameManager.Instance().currentLifes < 2)
			{
				GameManager.Instance().currentLifes = 2;
			}
			break;
		case 1:
			if (GameManager.Instance().currentLifes < 3)
			{
				GameManager.Instance().currentLifes = 3;
			}
			break;
		case 2:
			if (GameManager.Instance().currentLifes < 4)
			{
				GameManager.Instance().currentLifes = 4;
			}
			break;
		}
	}

	public void BuyCoinOne()
	{
		// This class grants nothing for store purchases itself; it only starts them by product ID.
		SmartIAP.Instance().Purchase("adfree");
	}

	public void BuyCoinTwo()
	{
		SmartIAP.Instance().Purchase("5000_coins");
	}

	public void BuyCoinThree()
	{
		SmartIAP.Instance().Purchase("10000_coins");
	}

	public void BuyCoinFour()
	{
		TapjoyPlugin.ShowOffers();
	}

	public void BuyCoinFive()
	{
		// The device's unique identifier is passed along with the rewarded-ad request.
		VungleAd.Instance().PlayIncentivizedAd(SystemInfo.deviceUniqueIdentifier, true);
	}

	public void BuyCoinSix()
	{
		// likeReturn is set before the page opens so that OnApplicationPause can give the reward
		// when the app resumes.
		GameManager.Instance().SetLike(true);
		GameManager.Instance().likeReturn = true;
		this.likeButton.isEnabled = false;
		Application.OpenURL(GameManager.Instance().FACEBOOKLINK);
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// pauseStatus false means the app has resumed. The 500-score reward is given once, because
		// likeReturn is cleared right after.
		if (!pauseStatus)
		{
			if (GameManager.Instance().likeReturn)
			{
				GameManager.Instance().currentScore = GameManager.Instance().currentScore + 500;
				GameManager.Instance().SaveAll();
				GameManager.Instance().likeReturn = false;
			}
		}
	}

	public void BuyHeart()
	{
		// Example: with score 2500 and lifeCost 2000, lives rise by one and score drops to 500.
		// With a score of 1999, only the pop-up appears.
		if (GameManager.Instance().currentScore >= this.lifeCost)
		{
			GameManager.Instance().currentLifes = GameManager.Instance().currentLifes + 1;
			GameManager.Instance().currentScore = GameManager.Instance().currentScore - this.lifeCost;
			GameManager.Instance().SaveAll();
		}
		else
		{
			PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.DEAD);
		}
	}

	public void BuyStar()
	{
		if (GameManager.Instance().currentScore >= this.starCost)
		{
			GameManager.Instance().currentStar = GameManager.Instance().currentStar + 1;
			GameManager.Instance().currentScore = GameManager.Instance().currentScore - this.starCost;
			GameManager.Instance().SaveAll();
		}
		else
		{
			PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.DEAD);
		}
	}

	public void BuyFuel()
	{
		if (GameManager.Instance().currentScore >= this.fuelCost)
		{
			GameManager.Instance().currentFuel = GameManager.Instance().currentFuel + 1;
			GameManager.Instance().currentScore = GameManager.Instance().currentScore - this.fuelCost;
			GameManager.Instance().SaveAll();
		}
		else
		{
			PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.DEAD);
		}
	}

	public void BuyDouble()
	{
		if (GameManager.Instance().currentScore >= this.doublerCost)
		{
			GameManager.Instance().currentDouble = GameManager.Instance().currentDouble + 1;
			GameManager.Instance().currentScore = GameManager.Instance().currentScore - this.doublerCost;
			GameManager.Instance().SaveAll();
		}
		else
		{
			PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.DEAD);
		}
	}

	public void BuyMagnet()
	{
		if (GameManager.Instance().currentScore >= this.magnetCost)
		{
			GameManager.Instance().currentMagnets = GameManager.Instance().currentMagnets + 1;
			GameManager.Instance().currentScore = GameManager.Instance().currentScore - this.magnetCost;
			GameManager.Instance().SaveAll();
		}
		else
		{
			PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.DEAD);
		}
	}

	public void SetFirstPlane()
	{
		// The first plane is free and needs no ownership check.
		GameManager.Instance().planeType = 0;
		MenuPlayer.Instance().setPlane(0);
		GameManager.Instance().SaveAll();
	}

	public void SetSecondPlane()
	{
		// An unbought plane costs 5000 score and is marked as bought through SetPlane2. After
		// that, selecting it again costs nothing.
		if (!GameManager.Instance().plane2bought)
		{
			if (GameManager.Instance().currentScore >= 5000)
			{
				GameManager.Instance().planeType = 1;
				MenuPlayer.Instance().setPlane(1);
				GameManager.Instance().currentScore = GameManager.Instance().currentScore - 5000;
				GameManager.Instance().SetPlane2(true);
				GameManager.Instance().SaveAll();
			}
			else
			{
				PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.DEAD);
			}
		}
		else
		{
			GameManager.Instance().planeType = 1;
			MenuPlayer.Instance().setPlane(1);
			GameManager.Instance().SaveAll();
		}
	}

	public void SetThirdPlane()
	{
		if (!GameManager.Instance().plane3bought)
		{
			// The third plane costs 10000 score and is marked as bought through SetPlane3.
			if (GameManager.Instance().currentScore >= 10000)
			{
				MenuPlayer.Instance().setPlane(2);
				GameManager.Instance().planeType = 2;
				GameManager.Instance().currentScore = GameManager.Instance().currentScore - 10000;
				GameManager.Instance().SetPlane3(true);
				GameManager.Instance().SaveAll();
			}
			else
			{
				PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.DEAD);
			}
		}
		else
		{
			GameManager.Instance().planeType = 2;
			MenuPlayer.Instance().setPlane(2);
			GameManager.Instance().SaveAll();
		}
	}

	public void SetPlanes()
	{
		this.SetShop(Shop.ShopType.PLANES);
	}

	public void SetExtras()
	{
		this.SetShop(Shop.ShopType.EXTRAS);
	}

	public void SetCoins()
	{
		this.SetShop(Shop.ShopType.COINS);
		PopUpManager.Instance().SetPopUp(PopUpManager.PopUpTypes.NONE);
	}

	private void SetShop(Shop.ShopType pShop)
	{
		this.shopType = pShop;
		// The tab index is the enum's integer value, so reiter must follow ShopType's order. Only
		// the matching entry is activated.
		for (int i = 0; i < this.reiter.Length; i++)
		{
			if (i == (int)pShop)
			{
				this.reiter[i].SetReiterActive(true);
			}
			else
			{
				this.reiter[i].SetReiterActive(false);
			}
		}
	}

	public Reiter[] reiter;

	public UILabel heart;

	public UILabel fuel;

	public UILabel magnet;

	public UILabel doubleCoin;

	public UILabel star;

	public UIButton likeButton;

	public Shop.ShopType shopType = Shop.ShopType.EXTRAS;

	/// <summary>
	/// These are the score prices for the single-item purchases above.
	/// </summary>
	private int lifeCost = 2000;

	private int fuelCost = 1000;

	private int magnetCost = 50;

	private int doublerCost = 50;

	private int starCost = 500;
}
