using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the scene, shows the wheel panel, runs frames and delivers the
/// clicks read from standard input (a button's path under the panel, or "show").
/// </summary>
public static class Program
{
    public static void Main()
    {
        LuckPanel luck = BuildScene();
        luck.gameObject.SetActive(true);
        Report(luck);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Button button = luck.transform.Find(line)?.GetComponent<Button>();
            if (line == "show")
            {
                luck.gameObject.SetActive(true);
            }
            else if (button != null && button.gameObject.activeSelf && luck.gameObject.activeSelf)
            {
                button.onClick.Invoke();
            }
            else
            {
                Console.WriteLine("No button shown at " + line);
            }
            Report(luck);
        }
    }

    /// <summary>
    /// Builds the scene that the scripts look up: the game with its pass and challenge panels, and
    /// the wheel panel, inactive, with its inspector fields set.
    /// </summary>
    public static LuckPanel BuildScene()
    {
        GameObject game = new GameObject("GameFacade");
        GameFacade facade = game.AddComponent<GameFacade>();
        facade.passPanel = AddChild(game, "PassPanel").AddComponent<PassPanel>();
        AddChild(facade.passPanel.gameObject, "CoinTxt").AddComponent<Text>();
        facade.passPanel.UpdateCoins(facade.coinNum);
        facade.chlgPlayPanel = AddChild(game, "ChlgPlayPanel").AddComponent<ChlgPlayPanel>();
        AddChild(facade.chlgPlayPanel.gameObject, "CoinTxt").AddComponent<Text>();

        GameObject panel = new GameObject("LuckPanel");
        panel.SetActive(false);
        AddChild(panel, "CoinTxt").AddComponent<Text>();
        AddChild(AddChild(panel, "RewardPanel"), "closeBtn").AddComponent<Button>();
        AddChild(panel, "againBtn").AddComponent<Button>();
        AddChild(panel, "OKBtn").AddComponent<Button>();
        GameObject coins = AddChild(panel, "CoinAnimObjs");
        for (int i = 0; i < 5; i++)
        {
            AddChild(coins, "coin").SetActive(false);
        }
        LuckPanel luck = panel.AddComponent<LuckPanel>();
        luck.Items = new RectTransform[8];
        for (int i = 0; i < luck.Items.Length; i++)
        {
            GameObject item = AddChild(panel, "Item" + i);
            item.transform.position = new Vector3(i, 0, 0);
            AddChild(AddChild(item, "Coin"), "Num").AddComponent<Text>();
            AddChild(item, "Two");
            AddChild(item, "flash").SetActive(false);
            luck.Items[i] = (RectTransform)item.transform;
        }
        luck.selectItem = (RectTransform)AddChild(panel, "selectItem").transform;
        return luck;
    }

    private static GameObject AddChild(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// The prize that a slot shows: its coin label, or "double" for the double reward.
    /// </summary>
    public static string PrizeOn(RectTransform item)
    {
        return item.Find("Two").gameObject.activeSelf ? "double" : item.Find("Coin/Num").GetComponent<Text>().text;
    }

    /// <summary>
    /// Runs frames until nothing is pending, then prints what the panel shows.
    /// </summary>
    private static void Report(LuckPanel luck)
    {
        while (MonoBehaviour.Step())
        {
        }
        if (luck.gameObject.activeSelf)
        {
            Console.WriteLine("Coins: " + luck.transform.Find("CoinTxt").GetComponent<Text>().text);
            Console.WriteLine("Slots: " + string.Join(" ", luck.Items.Select(PrizeOn)));
            Console.WriteLine("Stopped on slot " + Array.FindIndex(luck.Items, item => item.position.Equals(luck.selectItem.position)));
            Console.WriteLine("Buttons shown: " + string.Join(" ", new[] { "againBtn", "OKBtn" }.Where(path =>
                luck.transform.Find(path).gameObject.activeSelf)));
        }
        else
        {
            Console.WriteLine("Panel hidden");
        }
        Console.WriteLine("Saved total: " + PlayerPrefs.GetInt("coinNum"));
    }
}
