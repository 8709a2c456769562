using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel shown when a level is passed.
/// </summary>
public class PassPanel : MonoBehaviour
{
    public void UpdateCoins(int coin)
    {
        transform.Find("CoinTxt").GetComponent<Text>().text = coin.ToString();
    }
}
