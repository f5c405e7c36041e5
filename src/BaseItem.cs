/*
 * Describes a shop item and persists whether it is locked in PlayerPrefs under id + "_" +
 * itemName; a missing key reads as locked.
 */
using UnityEngine;

public class BaseItem
{
	public enum CurrencyType
	{
		Default,
		XP, 
		Coins, 
		Gems
	}

	public string id;
	public string itemName;
	public CurrencyType currencyType = CurrencyType.Default;
	public float price = 0;
	
	public BaseItem()
	{
	}
	
	public bool isLocked
	{
		get
		{
			return ((PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0));
		}
		set
		{
			bool tempLocked =(PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0);
			// Setting true writes only while the stored value already reads locked, so an item
			// stored as "False" stays unlocked; setting false always stores "False".
			if(value && tempLocked)	
			{
				PlayerPrefs.SetString(id + "_" + itemName,"True");
			}
			else if(value == false)
			{					
				PlayerPrefs.SetString(id + "_" + itemName,"False");
			}
		}
	}

	public BaseItem(string id,string itemName,BaseItem.CurrencyType currencyType,float price,bool isLocked)
	{
		this.id = id;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.price = price;
		this.isLocked = isLocked;
	}
}
