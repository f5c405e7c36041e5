/*
 * Builds a fixed item catalogue. Each method returns a new dictionary for one category, keyed by
 * index strings from "0" upward. Each BaseItem repeats its key as the first constructor argument
 * and gets a category string, the Default currency type and 0f. Entries differ only in the last
 * boolean, which is false for the first two or three keys and true for the rest. The twelve item
 * lists hold 57 entries in total. GameManager calls each method once in Awake and keeps the
 * results, so a later call here returns fresh objects that do not share changes made to those.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DataProvider
{
    /// <summary>
    /// Shoes has five entries, keys "0" to "4". Keys "0" and "1" pass false and "2" to "4" pass
    /// true. Because Add is used, a repeated key would throw ArgumentException while the dictionary
    /// is built.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShoeDictionary()
    {
        // The default string comparer is used, so lookups are ordinal and case-sensitive: "0"
        // matches, " 0" does not.
        Dictionary<string, BaseItem> shoeDictionary = new Dictionary<string, BaseItem>();
        shoeDictionary.Add("0", new BaseItem("0", "Shoes", BaseItem.CurrencyType.Default, 0f, false));
        shoeDictionary.Add("1", new BaseItem("1", "Shoes", BaseItem.CurrencyType.Default, 0f, false));
        shoeDictionary.Add("2", new BaseItem("2", "Shoes", BaseItem.CurrencyType.Default, 0f, true));
        shoeDictionary.Add("3", new BaseItem("3", "Shoes", BaseItem.CurrencyType.Default, 0f, true));
        shoeDictionary.Add("4", new BaseItem("4", "Shoes", BaseItem.CurrencyType.Default, 0f, true));
        return shoeDictionary;
    }

    /// <summary>
    /// Bags follow the shoe layout: five entries, false for "0" and "1", true for "2" to "4".
    /// </summary>
    public static Dictionary<string, BaseItem> GetBagsDictionary()
    {
        Dictionary<string, BaseItem> bagDictionary = new Dictionary<string, BaseItem>();
        bagDictionary.Add("0", new BaseItem("0", "Bag", BaseItem.CurrencyType.Default, 0f, false));
        bagDictionary.Add("1", new BaseItem("1", "Bag", BaseItem.CurrencyType.Default, 0f, false));
        bagDictionary.Add("2", new BaseItem("2", "Bag", BaseItem.CurrencyType.Default, 0f, true));
        bagDictionary.Add("3", new BaseItem("3", "Bag", BaseItem.CurrencyType.Default, 0f, true));
        bagDictionary.Add("4", new BaseItem("4", "Bag", BaseItem.CurrencyType.Default, 0f, true));
        return bagDictionary;
    }

    /// <summary>
    /// Dresses use the same five-entry layout as shoes and bags under the category string "Dress".
    /// </summary>
    public static Dictionary<string, BaseItem> GetDressDictionary()
    {
        Dictionary<string, BaseItem> dressDictionary = new Dictionary<string, BaseItem>();
        dressDictionary.Add("0", new BaseItem("0", "Dress", BaseItem.CurrencyType.Default, 0f, false));
        dressDictionary.Add("1", new BaseItem("1", "Dress", BaseItem.CurrencyType.Default, 0f, false));
        dressDictionary.Add("2", new BaseItem("2", "Dress", BaseItem.CurrencyType.Default, 0f, true));
        dressDictionary.Add("3", new BaseItem("3", "Dress", BaseItem.CurrencyType.Default, 0f, true));
        dressDictionary.Add("4", new BaseItem("4", "Dress", BaseItem.CurrencyType.Default, 0f, true));
        return dressDictionary;
    }

    /// <summary>
    /// Glasses have six entries, keys "0" to "5". Unlike the five-entry lists, three keys ("0" to
    /// "2") pass false and three pass true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetGlassesDictionary()
    {
        Dictionary<string, BaseItem> glassesDictionary = new Dictionary<string, BaseItem>();
        glassesDictionary.Add("0", new BaseItem("0", "Glasses", BaseItem.CurrencyType.Default, 0f, false));
        glassesDictionary.Add("1", new BaseItem("1", "Glasses", BaseItem.CurrencyType.Default, 0f, false));
        glassesDictionary.Add("2", new BaseItem("2", "Glasses", BaseItem.CurrencyType.Default, 0f, false));
        glassesDictionary.Add("3", new BaseItem("3", "Glasses", BaseItem.CurrencyType.Default, 0f, true));
        glassesDictionary.Add("4", new BaseItem("4", "Glasses", BaseItem.CurrencyType.Default, 0f, true));
        glassesDictionary.Add("5", new BaseItem("5", "Glasses", BaseItem.CurrencyType.Default, 0f, true));
        return glassesDictionary;
    }

    /// <summary>
    /// Hair uses the glasses layout: six entries, false for "0" to "2", true for "3" to "5". Its
    /// category string has a space, "Hair Band", so a comparison against it must match exactly.
    /// </summary>
    public static Dictionary<string, BaseItem> GetHairDictionary()
    {
        Dictionary<string, BaseItem> hairDictionary = new Dictionary<string, BaseItem>();
        hairDictionary.Add("0", new BaseItem("0", "Hair Band", BaseItem.CurrencyType.Default, 0f, false));
        hairDictionary.Add("1", new BaseItem("1", "Hair Band", BaseItem.CurrencyType.Default, 0f, false));
        hairDictionary.Add("2", new BaseItem("2", "Hair Band", BaseItem.CurrencyType.Default, 0f, false));
        hairDictionary.Add("3", new BaseItem("3", "Hair Band", BaseItem.CurrencyType.Default, 0f, true));
        hairDictionary.Add("4", new BaseItem("4", "Hair Band", BaseItem.CurrencyType.Default, 0f, true));
        hairDictionary.Add("5", new BaseItem("5", "Hair Band", BaseItem.CurrencyType.Default, 0f, true));
        return hairDictionary;
    }

    /// <summary>
    /// Shirts has five entries, with the first two keys false and the last three true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShirtDictionary()
    {
        Dictionary<string, BaseItem> shirtDictionary = new Dictionary<string, BaseItem>();
        shirtDictionary.Add("0", new BaseItem("0", "Shirt", BaseItem.CurrencyType.Default, 0f, false));
        shirtDictionary.Add("1", new BaseItem("1", "Shirt", BaseItem.CurrencyType.Default, 0f, false));
        shirtDictionary.Add("2", new BaseItem("2", "Shirt", BaseItem.CurrencyType.Default, 0f, true));
        shirtDictionary.Add("3", new BaseItem("3", "Shirt", BaseItem.CurrencyType.Default, 0f, true));
        shirtDictionary.Add("4", new BaseItem("4", "Shirt", BaseItem.CurrencyType.Default, 0f, true));
        return shirtDictionary;
    }

    /// <summary>
    /// Shorts has the same layout as shirts under the string "Shorts".
    /// </summary>
    public static Dictionary<string, BaseItem> GetShortsDictionary()
    {
        Dictionary<string, BaseItem> shortsDictionary = new Dictionary<string, BaseItem>();
        shortsDictionary.Add("0", new BaseItem("0", "Shorts", BaseItem.CurrencyType.Default, 0f, false));
        shortsDictionary.Add("1", new BaseItem("1", "Shorts", BaseItem.CurrencyType.Default, 0f, false));
        shortsDictionary.Add("2", new BaseItem("2", "Shorts", BaseItem.CurrencyType.Default, 0f, true));
        shortsDictionary.Add("3", new BaseItem("3", "Shorts", BaseItem.CurrencyType.Default, 0f, true));
        shortsDictionary.Add("4", new BaseItem("4", "Shorts", BaseItem.CurrencyType.Default, 0f, true));
        return shortsDictionary;
    }

    /// <summary>
    /// Ceiling is the smallest list: three entries, with "0" and "1" false and only "2" true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCeilingDictionary()
    {
        Dictionary<string, BaseItem> ceilingDictionary = new Dictionary<string, BaseItem>();
        ceilingDictionary.Add("0", new BaseItem("0", "Ceiling", BaseItem.CurrencyType.Default, 0f, false));
        ceilingDictionary.Add("1", new BaseItem("1", "Ceiling", BaseItem.CurrencyType.Default, 0f, false));
        ceilingDictionary.Add("2", new BaseItem("2", "Ceiling", BaseItem.CurrencyType.Default, 0f, true));
        return ceilingDictionary;
    }

    /// <summary>
    /// Center pieces has four entries, keys "0" to "3", two false then two true. The category
    /// string is written as one word, "CenterPiece".
    /// </summary>
    public static Dictionary<string, BaseItem> GetCenterPieceDictionary()
    {
        Dictionary<string, BaseItem> centerPieceDictionary = new Dictionary<string, BaseItem>();
        centerPieceDictionary.Add("0", new BaseItem("0", "CenterPiece", BaseItem.CurrencyType.Default, 0f, false));
        centerPieceDictionary.Add("1", new BaseItem("1", "CenterPiece", BaseItem.CurrencyType.Default, 0f, false));
        centerPieceDictionary.Add("2", new BaseItem("2", "CenterPiece", BaseItem.CurrencyType.Default, 0f, true));
        centerPieceDictionary.Add("3", new BaseItem("3", "CenterPiece", BaseItem.CurrencyType.Default, 0f, true));
        return centerPieceDictionary;
    }

    /// <summary>
    /// Floor has four entries with the same false/true split as center pieces.
    /// </summary>
    public static Dictionary<string, BaseItem> GetFloorDictionary()
    {
        Dictionary<string, BaseItem> floorDictionary = new Dictionary<string, BaseItem>();
        floorDictionary.Add("0", new BaseItem("0", "Floor", BaseItem.CurrencyType.Default, 0f, false));
        floorDictionary.Add("1", new BaseItem("1", "Floor", BaseItem.CurrencyType.Default, 0f, false));
        floorDictionary.Add("2", new BaseItem("2", "Floor", BaseItem.CurrencyType.Default, 0f, true));
        floorDictionary.Add("3", new BaseItem("3", "Floor", BaseItem.CurrencyType.Default, 0f, true));
        return floorDictionary;
    }

    /// <summary>
    /// Flower has four entries, two false then two true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetFlowerDictionary()
    {
        Dictionary<string, BaseItem> flowerDictionary = new Dictionary<string, BaseItem>();
        flowerDictionary.Add("0", new BaseItem("0", "Flower", BaseItem.CurrencyType.Default, 0f, false));
        flowerDictionary.Add("1", new BaseItem("1", "Flower", BaseItem.CurrencyType.Default, 0f, false));
        flowerDictionary.Add("2", new BaseItem("2", "Flower", BaseItem.CurrencyType.Default, 0f, true));
        flowerDictionary.Add("3", new BaseItem("3", "Flower", BaseItem.CurrencyType.Default, 0f, true));
        return flowerDictionary;
    }

    /// <summary>
    /// Wall has five entries and returns to the clothing layout: two false, three true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetWallDictionary()
    {
        Dictionary<string, BaseItem> wallDictionary = new Dictionary<string, BaseItem>();
        wallDictionary.Add("0", new BaseItem("0", "Wall", BaseItem.CurrencyType.Default, 0f, false));
        wallDictionary.Add("1", new BaseItem("1", "Wall", BaseItem.CurrencyType.Default, 0f, false));
        wallDictionary.Add("2", new BaseItem("2", "Wall", BaseItem.CurrencyType.Default, 0f, true));
        wallDictionary.Add("3", new BaseItem("3", "Wall", BaseItem.CurrencyType.Default, 0f, true));
        wallDictionary.Add("4", new BaseItem("4", "Wall", BaseItem.CurrencyType.Default, 0f, true));
        return wallDictionary;
    }

    /// <summary>
    /// The unlockable categories: three entries, keys "0" to "2", all passing true. The store's
    /// three category buttons and the surprise box index them in this order.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCategoriesDictionary()
    {
        // Categories are built with the same constructor, Default currency type and 0f as
        // catalogue items, so they fit the same Dictionary<string, BaseItem> type as the other
        // lists.
        Dictionary<string, BaseItem> categoriesDictionary = new Dictionary<string, BaseItem>();
        categoriesDictionary.Add("0", new BaseItem("0", "Category", BaseItem.CurrencyType.Default, 0f, true));
        categoriesDictionary.Add("1", new BaseItem("1", "Category", BaseItem.CurrencyType.Default, 0f, true));
        categoriesDictionary.Add("2", new BaseItem("2", "Category", BaseItem.CurrencyType.Default, 0f, true));
        return categoriesDictionary;
    }
}
